/*
 * Campaign battle screen that updates labels, camera and tutorial triggers as base-class callbacks
 * arrive. LoadBattleDoneExecuted computes the hero deck centre, which the start-battle and
 * first-wave boss-warning animations then use as their anchor, so those animations are placed at
 * the origin if they fire before loading is done. Opening the list pool or the guide goes with
 * pausing the battle, while CloseListPool and HideGuide call ResumeBattle. Turn, wave and time
 * changes only rewrite their text labels.
 */
using Core.MVVM;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class BattleCampaignView : BattleCampaignViewBase, IItemDelegate
{
    /// <summary>
    /// Mean x/y of all hero model positions; it stays zero until LoadBattleDoneExecuted runs.
    /// </summary>
    protected Vector2 _centerDeck;
    public TextMeshProUGUI Turn;
    public TextMeshProUGUI Wave;
    public TextMeshProUGUI CurrentTime;
    public GameObject GuideObj;
    public GameObject GuideTapRegion;

    public LoopVerticalScrollRect LoopVerticalScrollRect;
    public GameObject ListPool;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            // Raised on every show, not just the first one; hiding the view sets no trigger.
            TutorialTriggers.Set(TutorialTrigger.ShowBattleCampaign);
        }
    }

    public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
    {
        base.LoadBattleDoneExecuted(command);
        _centerDeck = Vector2.zero;
        foreach (var h in Battle.Heroes)
        {
            var v2 = new Vector2(h.PositionModel.x, h.PositionModel.y);
            _centerDeck += v2;
        }

        // Averages the summed positions, e.g. heroes at (0,0) and (2,4) sum to (2,4) and divide by
        // 2 to give (1,2).
        _centerDeck /= Battle.Heroes.Count;
        // Reduces to: not reconnecting, or reconnecting at tick 0. A reconnect that joins
        // mid-battle leaves the camera where it is.
        if ((!Battle.IsReconnecting) || (Battle.IsReconnecting && Battle.BattleInputData.Tick == 0))
        {
            Camera.InitPosition(new Vector3(_centerDeck.x, 0, 0));
        }
    }

    protected override void CheckForEachSecond()
    {
    }

    public void CreateViewModelDone(object vm)
    {
    }

    public void OpenListPool()
    {
        ListPool.SetActive(true);
        // The list is built only on the first open, because the delegate is set right after; later
        // opens reuse it.
        if (LoopVerticalScrollRect.Delegate == null)
        {
            var users = new System.Collections.Generic.List<UserHero>();
            // Fills 2000 entries by picking heroes at random with replacement, so duplicates are
            // expected. Each Hero must be a UserHero or the cast throws.
            for (var i = 0; i < 2000; i++)
            {
                var index = Random.Range(0, Battle.Heroes.Count);
                var h = Battle.Heroes[index];
                users.Add((UserHero) h.Hero);
            }

            LoopVerticalScrollRect.Delegate = this;
            this.DelayOneFrame(() => { LoopVerticalScrollRect.SetList(users); });
        }

        // Runs on every open, so each open needs a matching CloseListPool to resume the battle.
        Battle.PauseBattle(true);
    }

    public void CloseListPool()
    {
        ListPool.SetActive(false);
        Battle.ResumeBattle();
    }

    public override void AnimationForStartBattleExecuted(AnimationForStartBattleCommand command)
    {
        // Places the banner one unit above the deck centre.
        CreateAnimation(AnimationTextBattle.BattleStart, GameDefine.TIME_OF_ANIMATION_START, new Vector3(_centerDeck.x, _centerDeck.y + 1f, 0f));
        Battle.PlaySoundEffectWithSoundKey("textbattlestart_se");
    }

    public override void AnimationForBossWarningExecuted(AnimationForBossWarningCommand command)
    {
        // Only wave index 0 gets the centred custom warning and its sound; later waves fall back
        // to the base behaviour.
        if (Battle.CurrentWave == 0)
        {
            CreateAnimation(AnimationTextBattle.BossWarning, GameDefine.TIME_OF_ANIMATION_BOSS_WARNING, new Vector3(_centerDeck.x, _centerDeck.y + 1f, 0f));
            Battle.PlaySoundEffectWithSoundKey("textbossappear_se");
        }
        else
        {
            base.AnimationForBossWarningExecuted(command);
        }
    }

    public override void CurrentTurnChanged(int arg1)
    {
        // Overrides the base without calling it, so only the label update happens.
        Turn.text = string.Format(Localize.Get("TurnFormat"), arg1);
    }

    public override void CurrentWaveChanged(int arg1)
    {
        base.CurrentWaveChanged(arg1);
        if (Battle.WavesTeam2 != null)
        {
            // The wave index is zero-based, e.g. index 0 of 3 waves shows the formatted 1 followed
            // by "/3". If WavesTeam2 is null, the label keeps its old text.
            Wave.text = string.Format(Localize.Get("WaveFormat"), arg1 + 1) + "/" + Battle.WavesTeam2.Count;
        }
    }

    public override void CurrentTimeChanged(int arg1)
    {
        base.CurrentTimeChanged(arg1);
        CurrentTime.text = TimeHelper.ConvertFromSecondsToFormatMinuteSecond(arg1);
    }

    public override void FadeInCameraBattleExecuted(FadeInCameraBattleCommand command)
    {
        // Passes the command's float argument straight to the camera's start-battle fade.
        Camera.FadeStartBattle(command.Argument);
    }

    public void ShowGuide()
    {
        GuideObj.SetActive(true);
        GuideTapRegion.SetActive(true);
    }

    public void HideGuide()
    {
        GuideObj.SetActive(false);
        GuideTapRegion.SetActive(false);
        // Resumes the battle before queuing the tutorial notification through the battle's
        // callback list instead of sending it at once.
        Battle.ResumeBattle();
        Battle.AddCallBack(0, () => { EventNotifier<TutorialEvent>.Instance.Notify("OnHideMissionGuide"); });
    }
}
