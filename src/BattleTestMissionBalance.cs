/*
 * Updates the balance-test battle HUD from view-model change callbacks. It refreshes the turn and
 * elapsed-time labels, and once loading finishes it removes the fog and sets whether the auto
 * button is visible.
 */
using TMPro;
using UnityEngine;

public class BattleTestMissionBalance : BattleTestMissionBalanceBase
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
        ParallaxManager.OnRemoveFog();
        // The auto button is shown only when the input seed is 0, and any nonzero seed hides it.
        ButtonAuto.gameObject.SetActive(this.BattleTestMissionBalance.BattleTestMissionBalanceInputData.Seed==0);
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
