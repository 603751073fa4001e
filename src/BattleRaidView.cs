/*
 * Raid battle view that shows the turn, total damage, boss level, time and a boss health fill. On
 * load it starts the boss icon load, sets the level text and starts the per-second check unless
 * the raid tutorial is running. When the raid stage is no longer in time, or TestOvertime is set,
 * the overtime handler disposes the subscription. It then stores a pause-and-retry callback on
 * Battle.BattleOvertime and runs it only for a battle that has not ended.
 */
using System;
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;
using TMPro;

public class BattleRaidView : BattleRaidViewBase
{
    public TextMeshProUGUI Turn;
    public TextMeshProUGUI TotaDamage;
    public TextMeshProUGUI BossLevel;
    public TextMeshProUGUI TimeBattle;
    public Image HeathBoss;
    public Image IconBoss;


    public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
    {
        base.LoadBattleDoneExecuted(command);

        var bossIcon = Battle.GetBossIcon();
        if (bossIcon > 0)
        {
            Action<Sprite> onDone = sprite =>
            {
                IconBoss.sprite = sprite;
            };
            // The icon changes only when the async sprite load calls back.
            AssetLoaderManager.Instance.LoadSprite(bossIcon, onDone);
        }

        // The level is 1 when there are no enemies. Otherwise the last enemy in HeroesEnemy sets
        // it, so enemies at levels 10 and then 12 show 12.
        var levelBoss = 1;
        foreach (var heroViewModel in Battle.HeroesEnemy)
        {
            levelBoss = heroViewModel.Level; 
        }
        BossLevel.text = string.Format(Localize.Get("LevelFormat"), levelBoss);
        CheckForEachSecond();
    }
    protected override void CheckForEachSecond()
    {
        // During the raid tutorial the per-second check never starts.
        if (!Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Raid))
        {
            base.CheckForEachSecond();
        }
    }
    protected override void CheckOverTimeOnServer(IDisposable disposable)
    {
        bool validInTime = BattleRaid.BattleRaidInputData.UserRaidStage.IsInTime;
        if (!validInTime || Battle.TestOvertime)
        {
            disposable.Dispose();
            Battle.BattleOvertime = () =>
            {
                Battle.Execute(new PauseWhenQuitBattleCommand()); 
                uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("RAID_OUT_OF_TIME"),
                    Action = () =>
                    {
                        Battle.BackBattle();
                    }
                });
            };
            // A battle already won, lost or drawn keeps its result, and no popup is raised now.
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
    public override void TotalDamageChanged(long arg1)
    {
        TotaDamage.text = arg1 + "";
    }
    public override void HealthBossChanged(float arg1)
    {
        // arg1 drives the fill directly, and Unity clamps fillAmount to the range 0 to 1.
        HeathBoss.fillAmount = arg1;
    }
    public override void CurrentTimeChanged(int arg1)
    {
        base.CurrentTimeChanged(arg1);
        TimeBattle.text=TimeHelper.ConvertFromSecondsToFormatMinuteSecond(arg1);

    }

}
