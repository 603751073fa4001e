using System;
using System.Collections.Generic;

using UniRx;
using uFrame.MVVM;

using System.Linq;

public partial class SkinShopController : SkinShopControllerBase
{
		public SkinShopController()
		{
				
		}
		/// <summary>
		/// Inits the skin shop.
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		public override void InitializeSkinShop(SkinShopViewModel viewModel)
		{
				base.InitializeSkinShop(viewModel);
		}

		/// <summary>
		/// Called when [click skin icon].
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		/// <param name="arg">The argument.</param>
		void OnClickSkinIcon(SkinShopViewModel viewModel, HeroSkinIconForSaleViewModel arg)
		{
				// A click on the icon that is already selected, or on the last stored one, does
				// nothing, so repeated taps never reload the same skin on the hero.
				if (arg.SkinIconStatus != HeroIconStatusType.Selected && arg != viewModel.LastSkin) {
						//Deselect tab cũ
						if (viewModel.LastSkin != null) {
								viewModel.LastSkin.SkinIconStatus = HeroIconStatusType.Normal;
						}
						// Store tab vừa dc chọn
						viewModel.LastSkin = arg;
						// arg.index is the icon's position in HeroAvatarsForSale, set when the
						// icon was created, so the icon list and the sale list must stay in the
						// same order.
						viewModel.currentSaleSkin = viewModel.shopItem.HeroAvatarsForSale [arg.index];
						//Chọn tab 
						arg.SkinIconStatus = HeroIconStatusType.Selected;
						//Đẩy tab vào current tab
						viewModel.CurentSelectSkin = arg;
						// The chosen skin is written onto the user's hero right away, so a later
						// InitCommonModel marks this icon as selected again.
						viewModel.UserHero.CurrentSkinId = arg.SkinId;
						//Load skin mới lên nhân vật
						var skin = DataService<long,MasterData>.Instance.Get<MasterHeroSkin>(arg.SkinId);
						// Assumes the master data has this skin id; a missing entry would leave
						// skin null here.
						viewModel.Hero.ExecuteOnChangeSkin(skin.SkinName);
				}
		}

		/// <summary>
		/// Called when [load main hero complete].
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		/// <param name="heroAnimation">The hero animation.</param>
		void OnLoadMainHeroComplete(SkinShopViewModel viewModel, HeroAnimationViewModel heroAnimation)
		{
				// Moves the preview hero onto the screen sorting layer at order 0 once its load
				// finishes, so it draws with the shop UI.
				heroAnimation.ExecuteOnChangeLayerRender(
						new SkeletonLayerOrder(){LayerName = GameDefine.SORTING_LAYER_SCREEN, OrderInLayer = 0});
						
		}
		
		/// <summary>
		/// Inits the common model.
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		/// <param name="arg">The argument.</param>
		public override void InitCommonModel(SkinShopViewModel viewModel, InitCommonModelCommand arg)
		{
				base.InitCommonModel (viewModel, arg);

				// Without a hero there is nothing to preview or dress, so the icon list is left as
				// it was.
				if (viewModel.UserHero == null) {
						return;
				}
				//Load tướng nhân vật
				if (viewModel.Hero == null) {
						// The preview hero and its load-complete subscription are created only
						// once; reopening the shop reuses them and does not subscribe again.
						viewModel.Hero = this.CreateViewModel<HeroAnimationViewModel>();
						viewModel.Hero.OnLoadComplete.Subscribe(cmd=>OnLoadMainHeroComplete(viewModel, cmd.Sender as HeroAnimationViewModel));
				}
				//set trang phục cho anh hùng
				viewModel.UserHero.customIconShowId = -1;
				viewModel.Hero.Hero = viewModel.UserHero;
				// Setting Hero to itself pushes the value through the property again, so bound
				// views refresh even though the instance is unchanged.
				viewModel.Hero = viewModel.Hero;


				//initial master skin data
				var shopItem = viewModel.shopItem;

				// Sale entries whose AvatarId has no master skin are dropped, which shifts later
				// skins to lower positions.
				var masterSkins = new List<MasterHeroSkin>();
				var saleIndices = new List<int>();
				var saleIndex = 0;
				foreach (var v in shopItem.HeroAvatarsForSale) {
						var skin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(v.AvatarId);
						if (skin != null) {
								masterSkins.Add(skin);
								saleIndices.Add(saleIndex);
						}
						saleIndex++;
				}

				var skins = masterSkins;

				var count = skins.Count;
				// The list is cleared first, so the count check below always passes and every open
				// builds a fresh set of icons with fresh click subscriptions.
				viewModel.HeroSkinIcons.Clear();
				if (viewModel.HeroSkinIcons.Count == 0 || viewModel.HeroSkinIcons.Count < count) {
						for (int i = viewModel.HeroSkinIcons.Count; i < count; i++) {
								var tmp = this.CreateViewModel<HeroSkinIconForSaleViewModel>();
								tmp.index = saleIndices[i];
								viewModel.HeroSkinIcons.Add(tmp);
								tmp.OnClickOnItem.Subscribe(cmd=>OnClickSkinIcon(viewModel, cmd.Sender as HeroSkinIconForSaleViewModel));
						}
				}
				// Icons past count are hidden rather than removed; every icon starts as Normal and
				// only the hero's current skin becomes Selected.
				for (int i = 0; i < viewModel.HeroSkinIcons.Count; i++) {
						var tmp = viewModel.HeroSkinIcons [i];
						tmp.SkinIconStatus = HeroIconStatusType.Normal;
						if (i > count - 1) {
								tmp.Visible = false;
						} else {
								tmp.Visible = true;
								var skin = skins[i];

								// isBought is only ever set to true here, never reset to false.
								if (Service<HeroService>.Instance.OwnCustomSkin (skin.Id)) {
										tmp.isBought = true;
								}
								tmp.SkinIcon = (int)skin.SkinIcon;
								tmp.SkinId = (int)skin.Id;
								if (viewModel.UserHero.CurrentSkinId == tmp.SkinId) {
										tmp.SkinIconStatus = HeroIconStatusType.Selected;
										viewModel.LastSkin = tmp;
										viewModel.CurentSelectSkin = tmp;
										// Reads the sale list by the original position of the
										// sale item that this icon shows.
										viewModel.currentSaleSkin = shopItem.HeroAvatarsForSale [saleIndices[i]];

								}
						}
				}
		}

		/// <summary>
		/// Closes the common model.
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		/// <param name="arg">The argument.</param>
		public override void CloseCommonModel(SkinShopViewModel viewModel, CloseCommonModelCommand arg)
		{
				base.CloseCommonModel (viewModel, arg);
		}
}
