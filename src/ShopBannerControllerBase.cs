/*
 * Controller for ShopBanner view models that runs base initialization and then
 * InitializeShopBanner, which does nothing here. CreateEmpty builds a view model from an empty
 * string.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class ShopBannerControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeShopBanner(viewModel as ShopBannerViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new ShopBannerViewModel(string.Empty);
    }
    
    public virtual void InitializeShopBanner(ShopBannerViewModel viewModel)
    {
    }
}
