/*
 * Test battle view with 20 heroes that shows the turn and time, removes fog on load and controls
 * whether the auto button is shown.
 */
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;
using TMPro;

public class BattleTest20HeroesView : BattleTest20HeroesViewBase
{
    public TextMeshProUGUI Turn;
    public TextMeshProUGUI Wave;
    public TextMeshProUGUI CurrentTime;

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
    {
        base.LoadBattleDoneExecuted(command);
        // The fog is removed once loading has finished.
        ParallaxManager.OnRemoveFog();
        // The auto button appears only when Seed is 0, so any seeded run hides it.
        ButtonAuto.gameObject.SetActive(BattleTest20Heroes.BattleTest20HeroesInputData.Seed == 0);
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


}
