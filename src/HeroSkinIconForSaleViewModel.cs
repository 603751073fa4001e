/*
 * Skin icon for the shop, with plain fields holding its sale-list position and owned state.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class HeroSkinIconForSaleViewModel : HeroSkinIconForSaleViewModelBase
{
		/// <summary>
		/// Position in shopItem.HeroAvatarsForSale, which SkinShopController reads at this index
		/// when the icon is clicked.
		/// </summary>
		public int index;
		public bool isBought;
		public HeroSkinIconForSaleViewModel(string id) : base(id)
		{

		}
}
