/*
 * Shows raid battle damage on two labels and lets the player leave the result popup. Leaving quits
 * the battle, closes this popup, then opens the raid menu screen.
 */
using UnityEngine;
using UnityEngine.UI;


using uFrame.MVVM.Services;

using UniRx;

public class RaidBattleResultView : RaidBattleResultViewBase
{
    public Text LbTotalDam;

    public Text LbAddDam;
    
    public override void DamChanged(int arg1)
    {
        base.DamChanged(arg1);
        // The added damage is wrapped in parentheses with a plus sign, so 250 shows as (+250).
        LbAddDam.text = string.Format("(+{0})", arg1);
    }
    public override void TotalDamChanged(int arg1)
    {
        base.TotalDamChanged(arg1);
        LbTotalDam.text = arg1.ToString();
    }

    public void GotoRaidMenu()
    {
        // The battle is quit before the popup is swapped for the menu.
        BattleManager.Instance.battleViewModel.Execute(new QuitCommand());
        Publish(new ClosePopupCommand() { ContentType = typeof(RaidBattleResultViewModel) });
        Publish(new OpenScreenCommand() { ContentType = typeof(RaidMenuViewModel) });
    }
}
