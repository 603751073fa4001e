/*
 * Review battle view that starts with the pause button showing and the unpause button hidden. It
 * turns off the start, next-wave, boss-warning, end and boss level-up animations, and never
 * captures Atk2 skill icons. Buttons call PauseBattle, UnPauseBattle and ExitBattle. Pause and
 * unpause swap which button is shown and toggle the overlay, and each does nothing while Battle is
 * null.
 */
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;
using com.lanbeto.aya2.flatbuffers;

public class BattleReviewView : BattleReviewViewBase
{
    public HorizontalLayoutGroup SkillPanel;
    public GameObject BtnPause;
    public GameObject BtnUnPause;
    public override void Start()
    {
        Utilities.SetActive(BtnPause, true);
        Utilities.SetActive(BtnUnPause, false);
        
    }

    /// <summary>
    /// Left empty, so the on/off button check does nothing in review.
    /// </summary>
    protected override void CheckOnOrOffButton()
    {
    }
    protected override bool CanCaptureSkillIcon(SkillType skillType)
    {
        // Every skill type except Atk2 can have its icon captured.
        return skillType != SkillType.Atk2;
    }
    public override void AnimationForStartBattleExecuted(AnimationForStartBattleCommand command)
    {
    }
    public override void AnimationForNextWaveExecuted(AnimationForNextWaveCommand command)
    {
    }
    public override void AnimationForBossWarningExecuted(AnimationForBossWarningCommand command)
    {
    }
    public override void AnimationForEndBattleExecuted(AnimationForEndBattleCommand command)
    {
    }
    public override void AnimationForBossLevelUpExecuted(AnimationForBossLevelUpCommand command)
    {
    }
    public override void CheckAutoAndSpeedWhenVerifyDone()
    {
        // Restores only the last chosen speed when verify is done.
        SetLastSpeed();
    }

    public void ExitBattle()
    {
        if (this.Battle != null && BattleManager.Instance.battleViewModel != null)
        {
            BattleManager.Instance.battleViewModel.BackBattle();
            // Time.timeScale is global in Unity, so it is reset to 1 after leaving, which stops a
            // boosted speed from carrying over.
            Time.timeScale = 1;
        }
    }
    public void PauseBattle()
    {
        if (this.Battle != null)
        {
            this.Battle.PauseBattle();
            Utilities.SetActive(BtnPause, false);
            Utilities.SetActive(BtnUnPause, true);
            Utilities.SetActive(Overlay, true);
        }
    }
    public void UnPauseBattle()
    {
        if (this.Battle != null)
        {
            this.Battle.ResumeBattle();
            Utilities.SetActive(BtnPause, true);
            Utilities.SetActive(BtnUnPause, false);
            Utilities.SetActive(Overlay, false);
        }
    }
}
