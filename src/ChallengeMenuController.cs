/*
 * Routes the challenge menu's buttons to the arena, raid, lobby deck selection and castle rush
 * screens. Arena, raid and castle rush each pass a callback to the maintenance service's feature
 * check, and that callback does the actual opening. The lobby opens directly. Screens open when an
 * OpenScreenCommand naming the view model type to show is published on the kernel.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.common;

public class ChallengeMenuController : ChallengeMenuControllerBase
{
    public override void InitializeChallengeMenu(ChallengeMenuViewModel viewModel)
    {
        base.InitializeChallengeMenu(viewModel);
    }

    public override void OpenArena(ChallengeMenuViewModel viewModel)
    {
        base.OpenArena(viewModel);

        // The opening is deferred into the callback handed to CheckMaintenanceFeature, so nothing
        // below runs unless the maintenance service invokes it.
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(
            FeatureDefine.BATTLE_ARENA,
            () => {

                // If there is no master arena data, the callback returns and no screen opens.
                if (Service<ArenaService>.Instance.MasterArena == null)
                {
                    return;
                }

                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(ArenaViewModel)
                });
        });

    }

    public override void OpenRaid(ChallengeMenuViewModel viewModel)
    {
        base.OpenRaid(viewModel);

        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(
            FeatureDefine.BATTLE_RAID,
            () => {
                // Asks the server for all raid stages: the first callback receives the list, and
                // the second receives a failure code and opens nothing.
                Service<UserRaidService>.Instance.GetAllServerRaidStages(
                    (list) =>
                    {
                        // With no stages, the empty-stage story from the raid settings plays first
                        // and the raid menu opens from its completion callback. Otherwise the menu
                        // opens at once.
                        if (list.Count == 0)
                        {
                            Singleton<ConversationManager>.Instance.ShowConversationById(Service<MasterSettingService>.Instance.SettingRaid.EmptyStory, () =>
                            {
                                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                                {
                                    ContentType = typeof(RaidMenuViewModel)
                                });
                            });
                        }
                        else
                        {
                            uFrameKernel.Instance.Publish(new OpenScreenCommand()
                            {
                                ContentType = typeof(RaidMenuViewModel)
                            });
                        }

                    },
                    (code) =>
                    {
                    }, true);

        });
    }

    public override void OpenLobby(ChallengeMenuViewModel viewModel)
    {
        base.OpenLobby(viewModel);

        // The lobby has no maintenance check and is opened immediately.
        uFrameKernel.Instance.Publish(new OpenScreenCommand()
        {
            ContentType = typeof(LobbyDeckSelectionViewModel)
        });
    }

    public override void OpenCastleRush(ChallengeMenuViewModel viewModel)
    {
        base.OpenCastleRush(viewModel);

        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(
            FeatureDefine.BATTLE_RUSH,
            () => {
                // Castle rush opens through OpenCastleRushAction, executed with a null argument.
                new OpenCastleRushAction().Execute(null);
            });
    }
}
