using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
/// <summary>
/// The room keeps the player's hero, a reference icon used for refreshing, and the last chosen skin
/// icon.
/// </summary>
public class SkinRoomViewModel : SkinRoomViewModelBase
{
	//Hero animation đang hiển thị
		public UserHero UserHero;

		//	for refeshing
		public HeroIconViewModel RefIcon;

		//	store skin tab that dc chon
		public HeroSkinIconViewModel LastSkin;

		public SkinRoomViewModel(string id) : base(id)
		{

		}
}
