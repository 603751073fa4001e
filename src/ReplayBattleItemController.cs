/*
 * Starts playback of a chosen replay. It shows a waiting popup, fetches the replay by the row's id
 * and hands it to the battle manager. It closes the popup itself only when no replay is found.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;

public class ReplayBattleItemController : ReplayBattleItemControllerBase
{
    public override void InitializeReplayBattleItem(ReplayBattleItemViewModel viewModel)
    {
        base.InitializeReplayBattleItem(viewModel);
    }

    public override void GoToBattleReplay(ReplayBattleItemViewModel viewModel)
    {
        base.GoToBattleReplay(viewModel);

        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());

        // long.Parse throws on a null or non-numeric id; rows built by the list controller hold
        // Id.ToString().
        var battleReplay = Service<BattleService>.Instance.GetBattleReplayArena(long.Parse(viewModel.ReplayBattleId));
        
        if (battleReplay != null)
        {
            BattleManager.Instance.InputBattleReplay(battleReplay);
            BattleManager.Instance.PlayBattleReplay();
        }
        else
        {
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        }

    }
}
