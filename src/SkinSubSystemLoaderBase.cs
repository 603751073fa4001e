/*
 * Supplies the skin subsystem's six controllers and registers them with the container. Each
 * controller property returns an injected instance if one was set, otherwise creates one through
 * Container.CreateInstance on first read and keeps it. LoadAsync reads those properties and
 * registers the controllers in three pairs, yielding between pairs.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using System.Collections;

public class SkinSubSystemLoaderBase : SystemLoader
{
		public SkinSubSystemLoaderBase()
		{

		}
		/// <summary>
		/// Reading this getter creates the controller when injection left it null; later reads
		/// return the same stored instance, and the other five properties follow the same pattern.
		/// </summary>
		[Inject]
		public virtual SkinBoxController SkinBoxController {
				get{ 
						if (_SkinBoxController == null)
								_SkinBoxController = Container.CreateInstance(typeof(SkinBoxController)) as SkinBoxController;
						return _SkinBoxController;
				}
				set{ _SkinBoxController = value; }
		}
		[Inject]
		public virtual SkinRoomController SkinRoomController {
				get{ 
						if (_SkinRoomController == null)
								_SkinRoomController = Container.CreateInstance(typeof(SkinRoomController)) as SkinRoomController;
						return _SkinRoomController;
				}
				set{ _SkinRoomController = value; }
		}
		[Inject]
		public virtual HeroBoxContainerController HeroBoxContainerController {
				get{ 
						if (_HeroBoxContainerController == null)
								_HeroBoxContainerController = Container.CreateInstance(typeof(HeroBoxContainerController)) as HeroBoxContainerController;
						return _HeroBoxContainerController;
				}
				set{ _HeroBoxContainerController = value; }
		}
		[Inject]
		public virtual HeroSkinIconForSaleController HeroSkinIconForSaleController {
				get{ 
						if (_HeroSkinIconForSaleController == null)
								_HeroSkinIconForSaleController = Container.CreateInstance(typeof(HeroSkinIconForSaleController)) as HeroSkinIconForSaleController;
						return _HeroSkinIconForSaleController;
				}
				set{ _HeroSkinIconForSaleController = value; }
		}
		[Inject]
		public virtual HeroSkinIconController HeroSkinIconController {
				get{ 
						if (_HeroSkinIconController == null)
								_HeroSkinIconController = Container.CreateInstance(typeof(HeroSkinIconController)) as HeroSkinIconController;
						return _HeroSkinIconController;
				}
				set{ _HeroSkinIconController = value; }
		}
		[Inject]
		public virtual SkinShopController SkinShopController {
				get{ 
						if (_SkinShopController == null)
								_SkinShopController = Container.CreateInstance(typeof(SkinShopController)) as SkinShopController;
						return _SkinShopController;
				}
				set{ _SkinShopController = value; }
		}
		public override void Load()
		{
		}


		/// <summary>
		/// Each yield return null suspends the enumerator, so the registrations are spread over
		/// separate steps of whoever runs it; the leading yield delays even the first pair by one
		/// step.
		/// </summary>
		public override IEnumerator LoadAsync()
		{
				yield return null;
				// Registration goes through the getters, not the fields, so a controller that was
				// never injected is created here just before it is registered.
				Container.RegisterController<SkinBoxController>(this.SkinBoxController);
				Container.RegisterController<SkinRoomController>(this.SkinRoomController);
				yield return null;
				Container.RegisterController<HeroBoxContainerController>(this.HeroBoxContainerController);
				Container.RegisterController<HeroSkinIconForSaleController>(this.HeroSkinIconForSaleController);
				yield return null;
				Container.RegisterController<HeroSkinIconController>(this.HeroSkinIconController);
				Container.RegisterController<SkinShopController>(this.SkinShopController);
				yield return null;
		}
		
		/// <summary>
		/// Backing fields for the lazy getters; a null value means the next read creates a new
		/// controller.
		/// </summary>
		private SkinBoxController _SkinBoxController;
		private SkinRoomController _SkinRoomController;
		private HeroBoxContainerController _HeroBoxContainerController;
		private HeroSkinIconForSaleController _HeroSkinIconForSaleController;
		private HeroSkinIconController _HeroSkinIconController;
		private SkinShopController _SkinShopController;
}
