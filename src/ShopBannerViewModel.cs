/*
 * Concrete banner view model that adds nothing to its generated base class.
 */
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class ShopBannerViewModel : ShopBannerViewModelBase {
    
    public ShopBannerViewModel(string id) : base(id) {
    }
}
