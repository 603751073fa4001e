/*
 * Controller for PopupMoneyUse view models that runs base initialization and then
 * InitializePopupMoneyUse, which does nothing here. CreateEmpty builds a view model from an empty
 * string.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class PopupMoneyUseControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializePopupMoneyUse(viewModel as PopupMoneyUseViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new PopupMoneyUseViewModel(string.Empty);
    }
    
    public virtual void InitializePopupMoneyUse(PopupMoneyUseViewModel viewModel)
    {
    }
}
