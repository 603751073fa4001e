/*
 * Each open command first runs the base handler. It then asks MaintenanceService to check that
 * mode's feature and publishes an OpenScreenCommand for the mode's view model from the callback.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Each adventure mode opens only after its maintenance check passes.
/// </summary>
public class AdventureMenuController : AdventureMenuControllerBase
{
    /// <summary>
    /// Adds nothing to the base initialization.
    /// </summary>
    public override void InitializeAdventureMenu(AdventureMenuViewModel viewModel)
    {
        base.InitializeAdventureMenu(viewModel);
    }

    public override void OpenDungeon(AdventureMenuViewModel viewModel)
    {
        base.OpenDungeon(viewModel);

        // The screen is published only from this callback, so nothing opens if the service never
        // calls it. base.OpenDungeon has run in either case.
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(
            FeatureDefine.ADVENTURE_DUNGEON,
            () => {
                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(AdventureDungeonViewModel)
                });
            });
    }

    public override void OpenTower(AdventureMenuViewModel viewModel)
    {
        base.OpenTower(viewModel);

        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(
            FeatureDefine.ADVENTURE_TOWER,
            () => {
                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(CastleTowerViewModel)
                });
            });
    }

    public override void OpenAdventure(AdventureMenuViewModel viewModel)
    {
        base.OpenAdventure(viewModel);

        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(
            FeatureDefine.ADVENTURE_MISSION,
            () => {
                // Of the three screens, only the adventure map is opened with ShowLoading set.
                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(AdventureMapViewModel),
                    ShowLoading = true
                });
            });
    }
}
