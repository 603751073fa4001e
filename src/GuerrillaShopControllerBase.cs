/*
 * Controller for GuerrillaShop view models that runs base initialization and then
 * InitializeGuerrillaShop, which does nothing here. CreateEmpty builds a view model from an empty
 * string.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class GuerrillaShopControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeGuerrillaShop(viewModel as GuerrillaShopViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new GuerrillaShopViewModel(string.Empty);
    }
    
    public virtual void InitializeGuerrillaShop(GuerrillaShopViewModel viewModel)
    {
    }
}
