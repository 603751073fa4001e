/*
 * Shows the dungeon battle's turn, wave and time, and starts the per-second check after loading
 * unless the dungeon tutorial is running. The overtime handler acts when the user dungeon is no
 * longer valid at battle time, or when TestOvertime is set. It disposes the subscription and
 * stores a callback on Battle.BattleOvertime that pauses the battle and opens a retry popup. It
 * runs that callback at once only if the battle has not already ended.
 */
using System;
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;
using TMPro;

public class BattleDungeonView : BattleDungeonViewBase
{
    public TextMeshProUGUI Turn;
    public TextMeshProUGUI Wave;
    public TextMeshProUGUI CurrentTime;


    public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
    {
        base.LoadBattleDoneExecuted(command);
        CheckForEachSecond();
    }
    protected override void CheckForEachSecond()
    {
        // During the dungeon tutorial the base per-second check never starts, so no overtime can
        // be raised.
        if (!Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Dungeon))
        {
            base.CheckForEachSecond();
        }
    }
    protected override void CheckOverTimeOnServer(IDisposable disposable)
    {
        bool validInTime = BattleDungeon.BattleDungeonInputData.UserDungeon.IsValidNowInBattle();
        if (!validInTime || Battle.TestOvertime)
        {
            disposable.Dispose();
            // The callback is stored on Battle even when it is not run here, for example after a
            // win.
            Battle.BattleOvertime = () =>
            {
                Battle.Execute(new PauseWhenQuitBattleCommand()); 
                uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("DUNGEON_OUT_OF_TIME"),
                    Action = () =>
                    {
                        Battle.BackBattle();
                    }
                });
            };
            // A battle that already ended in a win, loss or draw keeps its result, and the popup
            // is forced only on a battle still in progress.
            if (Battle.BattleState != BattleState.BattleIsWin && Battle.BattleState != BattleState.BattleIsLose && Battle.BattleState != BattleState.BattleIsDraw)
            {
                Battle.BattleOvertime();
            }

            disposable = null;
        }
    }
    public override void CurrentTurnChanged(int arg1)
    {
        Turn.text = string.Format(Localize.Get("TurnFormat"), arg1);
    }
    public override void CurrentWaveChanged(int arg1)
    {
        base.CurrentTurnChanged(arg1);
        if (Battle.WavesTeam2 != null)
        {
            // The wave index starts at 0, so an arg1 of 2 shows wave 3, followed by "/" and the
            // number of enemy waves.
            Wave.text = string.Format(Localize.Get("WaveFormat"), arg1+1) + "/" + Battle.WavesTeam2.Count;
        }
    }
    public override void CurrentTimeChanged(int arg1)
    {
        CurrentTime.text = TimeHelper.ConvertFromSecondsToFormatMinuteSecond(arg1);
    }

}
