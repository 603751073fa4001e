/*
 * Arena PvP battle view that passes the turn, the remaining time and both teams' HP to an arena
 * header view model. It creates that header's view under the header transform. On load it starts
 * the per-second check and sends a start-battle request naming the opponent. A flag on
 * BattleInputData stops the request from being sent twice, and no request is sent during the arena
 * tutorial. The overtime handler ends an unfinished battle with a retry popup when the arena
 * session is out of session or TestOvertime is set.
 */
using System;
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.MVVM.Views;
using com.lanbeto.aya2.flatbuffers.common;

public class BattlePVPView : BattlePVPViewBase
{
    public GameObject ArenaBattleHeaderPrefab;

    public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
    {
        base.LoadBattleDoneExecuted(command);
        CheckForEachSecond();
        CheckArenaStartBattle();
    }

    protected virtual void CheckArenaStartBattle()
    {
        // The flag is set just before the request is sent, so a repeated load-done for the same
        // input data sends nothing.
        if (Battle.BattleInputData.IsRequestedWhenLoadBattleDone)
        {
            return;
        }
        var isRunningTutorial = Service<TutorialService>.Instance.
            IsRunningTutorial(TutorialDefine.Arena);
        // During the arena tutorial no request goes out and the flag stays false.
        if (!isRunningTutorial)
        {
            Battle.BattleInputData.IsRequestedWhenLoadBattleDone = true;
            var request = new ArenaStartBattleRequest()
            {
                EnemyId = BattlePVP.BattleArenaInputData.EnemyPvp.OpponentInfo.UserInfo.Id
            };
            request.Request();
        }
    }

    protected override void CheckOverTimeOnServer(IDisposable disposable)
    {
        var isRunningTutorial = Service<TutorialService>.Instance.
            IsRunningTutorial(TutorialDefine.Arena);
        // Outside the tutorial, the session must be non-null and out of session. A null session
        // triggers overtime only through TestOvertime, and that flag works even during the
        // tutorial.
        if ((!isRunningTutorial && Service<ArenaService>.Instance.CurrentArenaSession != null &&
                                   Service<ArenaService>.Instance.CurrentArenaSession.IsOutOfSession) || Battle.TestOvertime)
        {
            disposable.Dispose();
            // The callback is kept on Battle.BattleOvertime; it pauses the battle and opens the
            // out-of-session retry popup.
            Battle.BattleOvertime = () =>
            {
                Battle.Execute(new PauseWhenQuitBattleCommand()); 
                uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("Arena_Out_Of_Session"),
                    Action = () =>
                    {
                        Battle.BackBattle();
                    }
                });
            };
            if (Battle.BattleState != BattleState.BattleIsWin && Battle.BattleState != BattleState.BattleIsLose && Battle.BattleState != BattleState.BattleIsDraw)
            {
                Battle.BattleOvertime();
            }

            disposable = null;
        }
    }

    public override void CurrentTurnChanged(int arg1)
    {
       // Each header update is skipped while ArenaBattleHeader is null, so values that arrive
       // before it is assigned are dropped.
       if(BattlePVP.ArenaBattleHeader != null) BattlePVP.ArenaBattleHeader.NumOfTurn = arg1;
    }
    public override void CurrentTimeChanged(int arg1)
    {
        if (BattlePVP.ArenaBattleHeader != null) BattlePVP.ArenaBattleHeader.ExecuteOnArenaRemainTime(TimeHelper.ConvertFromSecondsToFormatMinuteSecond(arg1));
    }
    public override void HPTeam1Changed(float arg1)
    {
        base.HPTeam1Changed(arg1);
        if (BattlePVP.ArenaBattleHeader != null) BattlePVP.ArenaBattleHeader.UserHP = arg1;
    }
    public override void HPTeam2Changed(float arg1)
    {
        base.HPTeam2Changed(arg1);
        if (BattlePVP.ArenaBattleHeader != null) BattlePVP.ArenaBattleHeader.OpponentHP = arg1;
    }

    public override void CreateHeaderViewExecuted(CreateHeaderViewCommand command)
    {
        base.CreateHeaderViewExecuted(command);
        // The prefab is instantiated as a view bound to the ArenaBattleHeader view model. It is
        // then moved under the header object and reset to unit scale and zero local position, with
        // z set to 0 by the Vector2 conversion.
        var header = uFrame.MVVM.Views.ViewExtensions.InstantiateView(this.transform, ArenaBattleHeaderPrefab,
            BattlePVP.ArenaBattleHeader).gameObject;
        header.transform.SetParent(this.header.transform);
        header.transform.localScale = Vector2.one;
        header.transform.localPosition = Vector2.zero;
    }
}
