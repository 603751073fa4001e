/*
 * Controller for Gacha view models that runs base initialization and then InitializeGacha, which
 * does nothing here. CreateEmpty builds a view model from an empty string.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class GachaControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeGacha(viewModel as GachaViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new GachaViewModel(string.Empty);
    }
    
    public virtual void InitializeGacha(GachaViewModel viewModel)
    {
    }
}
