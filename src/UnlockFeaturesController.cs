/*
 * Controller for the unlock-features view model; its generated base maps no commands, and
 * initialization adds nothing.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine.EventSystems;

public class UnlockFeaturesController : UnlockFeaturesControllerBase
{
    public override void InitializeUnlockFeatures(UnlockFeaturesViewModel viewModel)
    {
        base.InitializeUnlockFeatures(viewModel);
    }
}
