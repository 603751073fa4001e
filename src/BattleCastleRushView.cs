/*
 * Shows a castle-rush battle's header: the turn, the total damage, icons for the boss, the team
 * leader and the top damager, and two sliders measured against the boss point cap. AfterBind reads
 * that cap from master settings. LoadBattleDoneExecuted and HealthBossChanged divide by it, so
 * AfterBind must run before them. On load the view sets the guild slider from the member's rank
 * score and starts the sprite loads. It sends one boss level-up command per castle-rush boss, then
 * starts the per-second check. Outside the tutorial, CheckOverTimeOnServer ends the battle with a
 * retry popup once the server time reaches EndBattleTime.
 */
using System;
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;
using JsonFx.Json;
using TMPro;

public class BattleCastleRushView : BattleCastleRushViewBase
{
    public TextMeshProUGUI Turn;
    public TextMeshProUGUI TotaDamage;
    public Image IconBoss;
    public Image IconLeader;
    public Image IconLeaderDameMax;
    public GameObject LeaderDameMax;
    public Slider Mydame;
    public Slider DameMaxGuild;
    /// <summary>
    /// Divisor for both slider ratios. AfterBind keeps it at 1 or more, so a zero or negative
    /// setting never divides by zero.
    /// </summary>
    int _pointOfBoss = 1;


    public override void BossLevelUpExecuted(BossLevelUpCommand command)
    {
        base.BossLevelUpExecuted(command);
    }

    public override void AfterBind()
    {
        base.AfterBind();
        _pointOfBoss = Service<MasterSettingService>.Instance.SettingRush.MaxPointOfBoss;
        // Example: a setting of 0 becomes 1, so a score of 500 later gives a progress of 500,
        // which is then clamped to 1.
        _pointOfBoss = _pointOfBoss <= 0 ? 1 : _pointOfBoss;
        Mydame.value = 0;
    }

    public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
    {
        base.LoadBattleDoneExecuted(command);
        // Multiplying by 1f makes this float division. For example, a score of 250 with a cap of
        // 1000 gives 0.25.
        var progress =
            BattleCastleRush.BattleCastleRushInputData.CastleRushMemberRankInfo.Score*1f/_pointOfBoss;
        // A score above the cap is clamped, so the slider fills without going past 1.
        progress = progress > 1 ? 1f : progress;
        DameMaxGuild.value = progress;
        
        var heroIcon = Battle.LeaderOfTeam1.HeroIcon;
        if (heroIcon > 0)
        {
            // The sprite comes back through a callback, so the icon keeps its old sprite until the
            // load finishes.
            Action<Sprite> onDone = sprite =>
            {
                IconLeader.sprite = sprite;
            };
            AssetLoaderManager.Instance.LoadSprite(heroIcon, onDone);
        }
        // The top-damager marker and icon appear only when the member's progress is above zero and
        // the avatar id is positive.
        if (progress > 0 &&
            BattleCastleRush.BattleCastleRushInputData.CastleRushMemberRankInfo.Avatar > 0)
        {
            LeaderDameMax.SetActive(true);
            Action<Sprite> onDone = sprite =>
            {
                IconLeaderDameMax.sprite = sprite;
            };
            AssetLoaderManager.Instance.LoadSprite(BattleCastleRush.BattleCastleRushInputData.CastleRushMemberRankInfo.Avatar, onDone);
        }
        
        var bossIcon = Battle.GetBossIcon();
        if (bossIcon > 0)
        {
            Action<Sprite> onDone = sprite =>
            {
                IconBoss.sprite = sprite;
            };
            AssetLoaderManager.Instance.LoadSprite(bossIcon, onDone);
        }

        // Each enemy whose hero is a castle-rush boss sends its own level-up command carrying its
        // level, so two such bosses mean two commands.
        foreach (var heroViewModel in Battle.HeroesEnemy)
        {
            if (heroViewModel.Hero is HeroEnemyBossCastleRush)
            {
                BattleCastleRush.Execute(new BossLevelUpCommand()
                {
                    Argument = heroViewModel.Hero.Level
                });
            }
        }

        CheckForEachSecond();
    }

    protected override void CheckOverTimeOnServer(IDisposable disposable)
    {
        var isRunningTutorial = Service<TutorialService>.Instance.
            IsRunningCastleRush();
        // While the castle-rush tutorial runs, the time limit is never checked.
        if (isRunningTutorial)
        {
            return;
        }
        var serverTime = TimeManager.CurrentTimeStamp();
        if (serverTime >= BattleCastleRush.BattleCastleRushInputData.EndBattleTime)
        {
            // The subscription is disposed first, so this subscription runs no more checks once
            // the battle is paused and the popup is opened.
            disposable.Dispose();
            Battle.Execute(new PauseWhenQuitBattleCommand());
            uFrame.Kernel.uFrameKernelExtensions.Publish(uFrame.Kernel.uFrameKernel.Instance, new OpenRetryPopupCommand()
            {
                Content = Localize.Get("CASTLE_RUSH_OUT_OF_TIME"),
                Action = () => { Battle.BackBattle(); }
            });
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
        // This ignores arg1 and uses the battle's TotalDamage against the cap. For example, 300
        // damage with a cap of 1000 gives 0.3. Unity's Slider clamps any larger ratio to its
        // range.
        Mydame.value = BattleCastleRush.TotalDamage*1f/_pointOfBoss;
    }
}
