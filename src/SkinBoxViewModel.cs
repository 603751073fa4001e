using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
public class SkinBoxViewModel : SkinBoxViewModelBase
{

		/// <summary>
		/// Shop items the skin box lists.
		/// </summary>
		public List<MasterHeroAvatarShopItem> ListAvatarShopItem = new List<MasterHeroAvatarShopItem>();
		/// <summary>
		/// The hero icon chosen last in the box.
		/// </summary>
		public HeroIconViewModel lastedHeroIconSelect;
		/// <summary> Effect khi click vào tướng bên ngoài màn hình để chọn, trường hợp này phải hiển thị 
		/// header tướng và cho phép chuyển tab</summary>
		public bool IsInTabShop = false;

		public SkinBoxViewModel(string id) : base(id)
		{
		}
}
