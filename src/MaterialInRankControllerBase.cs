/*
 * Supplies MaterialInRankViewModel instances to the controller framework and routes each one, once
 * base initialization finishes, into InitializeMaterialInRank, which a derived controller can
 * override.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class MaterialInRankControllerBase : Controller {

    public MaterialInRankControllerBase()
    {

    }


    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
		InitializeMaterialInRank((MaterialInRankViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new MaterialInRankViewModel(string.Empty);
    }

    /// <summary>
    /// This hook is empty, so a controller that does not override it adds nothing beyond the base
    /// setup.
    /// </summary>
    public virtual void InitializeMaterialInRank(MaterialInRankViewModel viewModel)
    {
    }

    
    
}
