// ReSharper disable once CheckNamespace
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
using uFrame.Attributes;

// ReSharper disable once CheckNamespace
[uFrame.Attributes.uFrameController]
public class ShopNavigatorControllerBase : uFrame.MVVM.Controller
{
    public ShopNavigatorControllerBase() : base()
    {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException if the view model is not a ShopNavigatorViewModel.
        this.InitializeShopNavigator(((ShopNavigatorViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // The new view model is constructed with string.Empty.
        return new ShopNavigatorViewModel(string.Empty);
    }
    
    public virtual void InitializeShopNavigator(ShopNavigatorViewModel viewModel)
    {
        // Binds the view model's commands to the handlers below. Each handler forwards to a
        // virtual method that is empty here, so the behavior comes from overrides.
        viewModel.OkGotoShop.Action = this.OkGotoShopHandler;
        viewModel.CancelGotoShop.Action = this.CancelGotoShopHandler;
        viewModel.ChangeCurrencyIcon.Action = this.ChangeCurrencyIconHandler;
    }
    
    public virtual void OkGotoShop(ShopNavigatorViewModel viewModel)
    {
    }
    
    public virtual void CancelGotoShop(ShopNavigatorViewModel viewModel)
    {
    }
    
    public virtual void OkGotoShopHandler(OkGotoShopCommand command)
    {
        // The sender goes through as, so a sender of another type is passed on as null.
        this.OkGotoShop((command.Sender as ShopNavigatorViewModel));
    }
    
    public virtual void CancelGotoShopHandler(CancelGotoShopCommand command)
    {
        this.CancelGotoShop((command.Sender as ShopNavigatorViewModel));
    }
    
    public virtual void ChangeCurrencyIconHandler(ChangeCurrencyIconCommand command)
    {
        // The command's long argument is forwarded together with the sender view model.
        this.ChangeCurrencyIcon((command.Sender as ShopNavigatorViewModel), command.Argument);
    }
    
    public virtual void ChangeCurrencyIcon(ShopNavigatorViewModel viewModel, long arg)
    {
    }
}
