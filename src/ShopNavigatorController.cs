/*
 * Handles the confirm and cancel answers of the go-to-shop popup. Both paths run the base handler
 * first and then publish a ClosePopupCommand. Its AfterClose callback calls the matching optional
 * callback from the view model and then resets the callbacks and the back-button flag. On confirm,
 * the view model's CheckGotoShop decides whether the shop opens. If it does, an existing
 * ShopMenuView switches tab at once, and an OpenScreenCommand opens the shop menu and switches tab
 * again after it is shown.
 */
using UnityEngine;

public class ShopNavigatorController : ShopNavigatorControllerBase {
    
    
    public ShopNavigatorController()
    {
    }
    
    
    
    public override void OkGotoShop(ShopNavigatorViewModel viewModel)
    {
        base.OkGotoShop(viewModel);
        // The callback, the move to the shop and the reset all run inside AfterClose, not at once.
        this.Publish(new ClosePopupCommand()
            {
                ContentType = typeof(ShopNavigatorViewModel),
                AfterClose = ((uFrame.MVVM.ViewModels.ViewModel vm) => 
                {
                    if (viewModel.CallbackYes != null) viewModel.CallbackYes();

                    // ClearViewModel runs last, after CallbackYes and OnGotoShop have used the
                    // view model.
                    OnGotoShop(viewModel);
                    ClearViewModel(viewModel);
                })
            });
    }
    
    public override void CancelGotoShop(ShopNavigatorViewModel viewModel)
    {
        base.CancelGotoShop(viewModel);
        this.Publish(new ClosePopupCommand()
            {
                ContentType = typeof(ShopNavigatorViewModel),
                AfterClose = ((uFrame.MVVM.ViewModels.ViewModel vm) => 
                {
                    if (viewModel.CallbackNo != null) viewModel.CallbackNo();

                    // Cancel skips OnGotoShop and only runs CallbackNo before the reset.
                    ClearViewModel(viewModel);
                })
            });
    }

    // Clear view model state for restart.
    void ClearViewModel(ShopNavigatorViewModel viewModel)
    {
        // Nulling the callbacks keeps a later popup from calling stale callbacks.
        viewModel.CallbackNo = null;
        viewModel.CallbackYes = null;
        viewModel.HasBackButton = false;
    }

    void OnGotoShop(ShopNavigatorViewModel viewModel)
    {
        var res = viewModel.CheckGotoShop();
        // res.Key decides whether to open the shop, and res.Value is passed to
        // ExecuteChangeShopTab.
        if (res.Key)
        {
            var shopView = ShopMenuView.Instance;
            if (shopView != null) shopView.ExecuteChangeShopTab(res.Value);

            // KeepPrevious is set so the previous screen is kept when the shop opens.
            this.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(ShopMenuViewModel),
                    AfterShow = ((uFrame.MVVM.ViewModels.ViewModel vm) => 
                    {
                        // Change shop tab after open shop scene.
                        var shopViewModel = vm as ShopMenuViewModel;
                        // The as-cast gives null for any other view model type, and then the tab
                        // is left unchanged.
                        if (shopViewModel != null)
                        {
                            shopViewModel.ExecuteChangeShopTab(res.Value);
                        }
                    }),
                    KeepPrevious = true,
                });
        }
    }
}
