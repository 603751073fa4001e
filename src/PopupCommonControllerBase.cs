/*
 * Controller for PopupCommon view models that runs base initialization and then
 * InitializePopupCommon, which does nothing here. CreateEmpty builds a view model from an empty
 * string.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class PopupCommonControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializePopupCommon(viewModel as PopupCommonViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new PopupCommonViewModel(string.Empty);
    }
    
    public virtual void InitializePopupCommon(PopupCommonViewModel viewModel)
    {
    }
}
