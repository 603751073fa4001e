using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
/// <summary>
/// shopItem must be set before InitCommonModel, which reads its HeroAvatarsForSale without a null
/// check.
/// </summary>
public class SkinShopViewModel : SkinShopViewModelBase
{
	//Hero animation đang hiển thị
		public UserHero UserHero;

		//	for refeshing
		public HeroIconViewModel RefIcon;

		//	store skin tab that dc chon
		public HeroSkinIconViewModel LastSkin;

		/// <summary>
		/// shop item contain master skin data
		/// </summary>
		public MasterHeroAvatarShopItem shopItem;
		/// <summary>
		/// The sale entry for the selected skin, taken from shopItem.HeroAvatarsForSale.
		/// </summary>
		public MasterAvatarSaleInfo currentSaleSkin;

		public SkinShopViewModel(string id) : base(id)
		{

		}

		/// <summary>
		/// Name used to report that a new skin was bought.
		/// </summary>
		public const string NEW_SKIN_BOUGHT="NewSkinBought";
}
