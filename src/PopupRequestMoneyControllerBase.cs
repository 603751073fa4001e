/*
 * Controller for PopupRequestMoney view models that runs base initialization and then
 * InitializePopupRequestMoney, which does nothing here. CreateEmpty builds a view model from an
 * empty string.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class PopupRequestMoneyControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializePopupRequestMoney(viewModel as PopupRequestMoneyViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new PopupRequestMoneyViewModel(string.Empty);
    }
    
    public virtual void InitializePopupRequestMoney(PopupRequestMoneyViewModel viewModel)
    {
    }
}
