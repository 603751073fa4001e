/*
 * Reactive state of the skin shop screen: the hero animation, the currently selected sale icon and
 * the collection of sale icons, with init and close signals. SkinShopController fills
 * HeroSkinIcons in InitCommonModel, subscribes to each icon's click, and on a click sets
 * CurentSelectSkin and changes the skin shown on Hero. Bind must run before those calls, because
 * every wrapper target and the collection are null until then.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class SkinShopViewModelBase : ViewModel
{
		public SkinShopViewModelBase(string id) : base(id)
		{

		}
		public virtual P<HeroAnimationViewModel> HeroProperty
		{
				get { return _HeroProperty; }
				set { _HeroProperty = value; }
		}
		public virtual P<HeroSkinIconForSaleViewModel> CurentSelectSkinProperty
		{
				get { return _CurentSelectSkinProperty; }
				set { _CurentSelectSkinProperty = value; }
		}
		public virtual HeroAnimationViewModel Hero
		{
				get { return HeroProperty.Value; }
				set { HeroProperty.Value = value; }
		}
		/// <summary>
		/// SkinShopController sets this on fill, to the icon whose SkinId matches the hero's
		/// current skin, and again on each click; if no icon matches on fill it keeps its previous
		/// value.
		/// </summary>
		public virtual HeroSkinIconForSaleViewModel CurentSelectSkin
		{
				get { return CurentSelectSkinProperty.Value; }
				set { CurentSelectSkinProperty.Value = value; }
		}
		/// <summary>
		/// SkinShopController clears and refills this each time InitCommonModel runs, creating one
		/// icon per sale entry whose skin is found in master data.
		/// </summary>
		public virtual ModelCollection<HeroSkinIconForSaleViewModel> HeroSkinIcons
		{
				get { return _HeroSkinIcons; }
				set { _HeroSkinIcons = value; }
		}
		public virtual Signal<InitCommonModelCommand> InitCommonModel
		{
				get { return _InitCommonModel; }
				set { _InitCommonModel = value; }
		}
		public virtual Signal<CloseCommonModelCommand> CloseCommonModel
		{
				get { return _CloseCommonModel; }
				set { _CloseCommonModel = value; }
		}
		public override void Bind()
		{
				base.Bind();
				InitCommonModel = new Signal<InitCommonModelCommand>(this);
				CloseCommonModel = new Signal<CloseCommonModelCommand>(this);
				_HeroProperty = new P<HeroAnimationViewModel>(this, "Hero");
				_CurentSelectSkinProperty = new P<HeroSkinIconForSaleViewModel>(this, "CurentSelectSkin");
				_HeroSkinIcons = new ModelCollection<HeroSkinIconForSaleViewModel>(this, "HeroSkinIcons");
		}
		/// <summary>
		/// Forwards to the InitCommonModel subscribers; SkinShopController.InitCommonModel returns
		/// early when UserHero is null.
		/// </summary>
		public virtual void Execute(InitCommonModelCommand argument)
		{
				InitCommonModel.OnNext(argument);
		}
		public virtual void Execute(CloseCommonModelCommand argument)
		{
				CloseCommonModel.OnNext(argument);
		}
		
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
				base.FillCommands(list);
				list.Add(new ViewModelCommandInfo("InitCommonModel", InitCommonModel){ ParameterType = typeof(InitCommonModelCommand) });
				list.Add(new ViewModelCommandInfo("CloseCommonModel", CloseCommonModel){ ParameterType = typeof(CloseCommonModelCommand) });
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
				base.FillProperties(list);
				list.Add(new ViewModelPropertyInfo(_HeroProperty, true, false, false, false));
				list.Add(new ViewModelPropertyInfo(_CurentSelectSkinProperty, true, false, false, false));
				list.Add(new ViewModelPropertyInfo(_HeroSkinIcons, true, true, false, false));
		}
		#region Properties 
		P<HeroAnimationViewModel> _HeroProperty;
		P<HeroSkinIconForSaleViewModel> _CurentSelectSkinProperty;
		ModelCollection<HeroSkinIconForSaleViewModel> _HeroSkinIcons;
		#endregion
		#region Fields 
		Signal<InitCommonModelCommand> _InitCommonModel;
		Signal<CloseCommonModelCommand> _CloseCommonModel;
		#endregion
}
