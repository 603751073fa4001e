/*
 * Special-boss real-time battle view that shows the turn, the time, a skill stack and co-op power,
 * and lets the player pick a team by clicking one of the Panels set at each team's position.
 * LoadPanelsForTeams places and hides one panel per team. ShowPanelCanPick turns picking on and
 * shows the listed panels. UpdateUIForPanel tints the listed panels red, and HidePanelCanPick
 * turns picking off and hides the listed panels, resetting their color. While picking is on,
 * Update raycasts each click and sends the index of the panel that was hit.
 */
using System;
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;

public class BattleSpecialBossRealtimeView : BattleSpecialBossRealtimeViewBase
{
    public Text Turn;
    public Text CurrentTime;

    public BattleRealtimeSkillStack SkillStack;

    public Image COOPBar;
    public Text PowerCount;
    public GameObject COOP;
    /// <summary>
    /// Co-op miss markers: when co-op is shown, every marker is hidden and then the one at
    /// COOPMissIndex is shown.
    /// </summary>
    public GameObject[] MissCOOP;

    public GameObject[] Panels;
    /// <summary>
    /// Set by the show and hide panel commands; Update handles clicks only while it is true.
    /// </summary>
    private bool _canPickPanel;

    public override void AfterBind()
    {
        base.AfterBind();
        // The camera zooms out once binding has finished.
        Camera.OnZoom(CameraWork.ZoomType.ZOOM_OUT);
    }

    public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
    {
        base.LoadBattleDoneExecuted(command);
    }
    public override void LoadPanelsForTeamsExecuted(LoadPanelsForTeamsCommand command)
    {
        base.LoadPanelsForTeamsExecuted(command);
        // Panels[i] pairs with TeamPlayers[i], so Panels needs at least as many entries as there
        // are teams. x and y come from the team's position, and z is fixed at 5.
        for(int i= 0; i < BattleSpecialBossRealtime.TeamPlayers.Count; i++)
        {
            var team = BattleSpecialBossRealtime.TeamPlayers[i];
            Vector3 v = PositionManager.Instance.GetPositionForTeam(team.Index);
            Panels[i].transform.position = new Vector3(v.x, v.y, 5);
            Panels[i].SetActive(false);
        }
    }

    public override void ShowPanelCanPickExecuted(ShowPanelCanPickCommand command)
    {
        base.ShowPanelCanPickExecuted(command);
        _canPickPanel = command.CanPick;

        Debug.Log(this._canPickPanel);

        // Each entry in command.Panels is an index into Panels.
        for (int i = 0; i < command.Panels.Count; i++)
        {
            var panel = command.Panels[i];
            Panels[panel].SetActive(true);
        }
    }
    public override void HidePanelCanPickExecuted(HidePanelCanPickCommand command)
    {
        base.HidePanelCanPickExecuted(command);
        _canPickPanel = false;

        for (int i = 0; i < command.Panels.Count; i++)
        {
            var panel = command.Panels[i];
            // Resetting to white before hiding removes any red tint left by UpdateUIForPanel, so
            // the panel shows white when it is shown again.
            Panels[panel].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            Panels[panel].SetActive(false);
        }
    }
    public override void UpdateUIForPanelExecuted(UpdateUIForPanelCommand command)
    {
        base.UpdateUIForPanelExecuted(command);
        // i also counts null slots, so it stays aligned with Panels indices.
        int i = 0;
        foreach (var panel in Panels)
        {
            if (panel != null)
            {
                if (command.Panels.Contains(i))
                {
                    // Example: with command.Panels holding {1}, panel 1 turns (1, 0.3, 0.3) and
                    // every other panel turns white.
                    panel.GetComponent<SpriteRenderer>().color = new Color(1, 0.3f, 0.3f, 1);
                }
                else
                {
                    panel.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                }
            }
            i++;
        }
    }

    public override void Update()
    {
        base.Update();
        if (BattleManager.Instance.battle == null)
        {
            return;
        }
        if (!BattleManager.Instance.battleViewModel.IsRunning)
        {
            return;
        }

        if (this._canPickPanel)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log(_canPickPanel);
                // The click is converted to world space, and a zero-direction 2D raycast hits the
                // collider under that point.
                var mousePos2D = (Vector2)UnityEngine.Camera.main.ScreenToWorldPoint(Input.mousePosition);

                var hit = Physics2D.Raycast(mousePos2D, Vector2.zero);
                // Only colliders tagged "Panel" count as a pick.
                if (hit.collider != null && hit.collider.gameObject.tag == "Panel")
                {
                    Debug.Log(hit.collider.name);
                    // The index is the hit object's position in Panels. If the object is not in
                    // the array, i ends at Panels.Length and that value is sent.
                    int i = 0;
                    foreach (var panel in Panels)
                    {
                        if (panel == hit.collider.gameObject)
                        {
                            break;
                        }
                        i++;
                    }

                    BattleSpecialBossRealtime.SendPickTeam(i);
                }
            }
        }
    }

    public void BoostSpeed()
    {
        // Switches between normal speed and MAX_TIME_SCALE; any other scale goes to the maximum.
        if (Time.timeScale == GameDefine.MAX_TIME_SCALE)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = GameDefine.MAX_TIME_SCALE;
        }
    }
    public override void CurrentTurnChanged(int arg1)
    {
        Turn.text = string.Format(Localize.Get("TurnFormat"), arg1);
    }
    public override void CurrentTimeChanged(int arg1)
    {
        base.CurrentTimeChanged(arg1);
        CurrentTime.text = TimeHelper.ConvertFromSecondsToFormatMinuteSecond(arg1);
    }

    public override void ChangeStackSkillExecuted(ChangeStackSkillCommand command)
    {
        base.ChangeStackSkillExecuted(command);
        // The skill stack is refreshed from team 1's stack only when the argument is true.
        if (command.Argument)
        {
            SkillStack.RefeshStackSkill(Battle.GetTeam1StackSkill());
        }
    }

    public override void PowerPercentChanged(float arg1)
    {
        COOPBar.fillAmount = arg1;
        // The bar shows the fraction, and the text shows the raw Power value.
        PowerCount.text = BattleSpecialBossRealtime.Power + "";
    }
    public override void ShowOrHideCoopExecuted(ShowOrHideCoopCommand command)
    {
        COOP.SetActive(command.Argument);
        if (command.Argument)
        {
            foreach (var item in this.MissCOOP)
            {
                item.SetActive(false);
            }

            // COOPMissIndex must be a valid index into MissCOOP.
            this.MissCOOP[BattleSpecialBossRealtime.COOPMissIndex].SetActive(true);
        }
    }

    /// <summary>
    /// Left empty, so finishing verify restores no auto or speed setting here.
    /// </summary>
    public override void CheckAutoAndSpeedWhenVerifyDone()
    {
    }
}
