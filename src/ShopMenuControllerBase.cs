/*
 * Connects the ChangeShopTab command of a ShopMenu view model to this controller. The handler
 * casts the sender back to ShopMenuViewModel and forwards it, together with the command's
 * ShopTabType argument, to ChangeShopTab, an empty method that an override fills in.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class ShopMenuControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeShopMenu(viewModel as ShopMenuViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new ShopMenuViewModel(string.Empty);
    }
    
    public virtual void InitializeShopMenu(ShopMenuViewModel viewModel)
    {
        viewModel.ChangeShopTab.Action = ChangeShopTabHandler;
    }
    
    public virtual void ChangeShopTabHandler(ChangeShopTabCommand command)
    {
         ChangeShopTab(command.Sender as ShopMenuViewModel, command.Argument);
    }
    
    public virtual void ChangeShopTab(ShopMenuViewModel viewModel, ShopTabType arg)
    {
    }
}
