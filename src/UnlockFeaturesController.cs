using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Adds no behaviour to the generated base.
/// </summary>
public class UnlockFeaturesController : UnlockFeaturesControllerBase
{
    public override void InitializeUnlockFeatures(UnlockFeaturesViewModel viewModel)
    {
        base.InitializeUnlockFeatures(viewModel);
    }
}
