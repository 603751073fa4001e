/*
 * Shop banner controller whose InitializeShopBanner override only calls the base initializer and
 * adds nothing else.
 */
using UnityEngine;

public class ShopBannerController : ShopBannerControllerBase {

    
    
    public ShopBannerController()
    {
    }
    
    public override void InitializeShopBanner(ShopBannerViewModel viewModel)
    {
        base.InitializeShopBanner(viewModel);
    }
}
