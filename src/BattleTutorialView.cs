/*
 * Drives the tutorial battle HUD. Change callbacks refresh the turn, wave and time labels. Once
 * loading finishes, the skill icons and most buttons are locked. The hand-cursor command then
 * shades the screen and points at one control. On the first stage that is the first icon of the
 * first skill manager, and on other stages it is the auto button. Toggling auto while the cursor
 * is visible is reported to the tutorial as its click.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BattleTutorialView : BattleTutorialViewBase
{
    public TextMeshProUGUI Turn;
    public TextMeshProUGUI Wave;
    public TextMeshProUGUI CurrentTime;
    public GameObject HandCursor;
    public GameObject Shadow;
    public Button ButtonSkill;

    /// <summary>
    /// Only the last speed is restored here after verification.
    /// </summary>
    public override void CheckAutoAndSpeedWhenVerifyDone()
    {
        SetLastSpeed();
    }

    public override void CurrentTurnChanged(int arg1)
    {
        Turn.text = string.Format(Localize.Get("TurnFormat"), arg1);
    }
    public override void CurrentWaveChanged(int arg1)
    {
        base.CurrentWaveChanged(arg1);
        // When there are no team 2 waves, the wave label keeps its previous text.
        if (Battle.WavesTeam2!=null)
        {
            // The wave index is zero-based, so it is shown plus one over the team 2 wave count:
            // index 0 with 3 waves gives the formatted wave 1 followed by "/3".
            Wave.text = string.Format(Localize.Get("WaveFormat"),(arg1+1))  + "/"+Battle.WavesTeam2.Count;
        }
    }
    public override void CurrentTimeChanged(int arg1)
    {
        base.CurrentTimeChanged(arg1);
        CurrentTime.text = TimeHelper.ConvertFromSecondsToFormatMinuteSecond(arg1);
    }

    public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
    {
        base.LoadBattleDoneExecuted(command);
        if (BattleTutorial.BattleTutorialInputData.isFirstStage)
        {
            // Skill icons and the pause, chat, speed, auto and skill buttons are disabled here.
            // The hand-cursor step later re-enables only the control it points at.
            BattleTutorial.Execute(new SetEnableForListSkillBattleIconManagerCommand
            {
                Argument = false
            });
            ButtonPause.Interactable = false;
            ButtonChat.Interactable = false;
            ButtonX2.Interactable = false;
            ButtonAuto.interactable = false;
            ButtonSkill.interactable = false;
        }
        else
        {
            BattleTutorial.Execute(new SetEnableForListSkillBattleIconManagerCommand
            {
                Argument = false
            });
            ButtonPause.Interactable = false;
            ButtonChat.Interactable = false;
            ButtonX2.Interactable = false;
            ButtonAuto.interactable = false;
            ButtonSkill.interactable = false;
        }
        DownloadManager.Instance.Pause(false);
    }

    public override void ShowOrHideHandCursorExecuted(ShowOrHideHandCursorCommand command)
    {
        base.ShowOrHideHandCursorExecuted(command);
        // True shows the shadow and cursor and hides the stacked hero icon effects, while false
        // reverses all three.
        if (command.Argument)
        {
            Shadow.SetActive(true);
            ShowOrHideEffectOfStackHeroIcon(false);
            if (BattleTutorial.BattleTutorialInputData.isFirstStage)
            {
                // If there is no manager or no icon, only the shadow appears and the cursor stays
                // hidden.
                if (Battle.ListSkillBattleIconManager.Count>0)
                {
                    int indexTarget = 0;
                    SkillBattleIconManagerViewModel skill = Battle.ListSkillBattleIconManager[indexTarget];
                    if (skill.SkillBattleIcons.Count>0)
                    {
                        int indexIcon = 0;
                        SkillBattleIconViewModel icon = skill.SkillBattleIcons[indexIcon];
                        // Only this first icon is enabled, and the cursor is placed slightly below
                        // and left of its position.
                        icon.Execute(new SetEnableSkillBattleIconCommand {Argument = true});
                        HandCursor.SetActive(true);
                        RectTransform rect = HandCursor.GetComponent<RectTransform>();
                        rect.position = new Vector3(icon.Position.x - 0.1f, icon.Position.y - 0.3f, icon.Position.z - 0.3f);
                    }
                }
            }
            else
            {
                HandCursor.SetActive(true);
                // The auto button was locked at load, so it is re-enabled here so that the control
                // under the cursor can be pressed.
                ButtonAuto.interactable = true;
                RectTransform rect = HandCursor.GetComponent<RectTransform>();
                rect.position = new Vector3(ButtonAuto.transform.position.x - 0.2f, ButtonAuto.transform.position.y - 0.1f, ButtonAuto.transform.position.z-0.3f);
            }
        }
        else
        {
            Shadow.SetActive(false);
            HandCursor.SetActive(false);
            ShowOrHideEffectOfStackHeroIcon(true);
        }
    }

    public override void TogglePlayerAuto()
    {
        base.TogglePlayerAuto();
        // A toggle counts as the tutorial step only while the cursor is visible in the hierarchy.
        if (HandCursor.activeInHierarchy)
        {
            BattleTutorial.ClickOnAuto();
        }
    }
}
