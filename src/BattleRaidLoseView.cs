/*
 * Raid lose variant of the end status view. When shown, it requests a refresh of the server raid
 * stages. It fills the time and damage labels from raid result data and returns to the raid menu
 * on continue. It plays the "WinBattle" sound and uses the idle leader clip.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using com.lanbeto.aya2.flatbuffers.common;

public class BattleRaidLoseView : BattleRaidLoseViewBase
{
    public Text LbTime;
    public Text LbDamage;
    public Text LbTotalDamage;

    public override void VisibleChanged (bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            // The success and error callbacks are empty, so the refreshed stage list is not used
            // here; the final argument is true.
            Service<UserRaidService>.Instance.GetAllServerRaidStages(
                (list) =>
                {
                },
                (code) =>
                {
                },
                true
                );
        }
    }

	public override void ResultDataChanged(BattleResultData arg1)
	{
        if(arg1 == null)
        {
            return;
        }

        // The cast requires BattleRaidResultData; any other non-null subtype throws.
        BattleRaidResultData raidResultData = (BattleRaidResultData)arg1;
        ViewBase.SetText(LbTime, TimeHelper.ConvertFromSecondsToFormatMinuteSecondJP(raidResultData.Time));
        ViewBase.SetText(LbTotalDamage, raidResultData.TotalDamage);
        // The damage gets a leading plus, so 1500 shows as "+1500".
        ViewBase.SetText(LbDamage, "+" + raidResultData.Damage );
	}

    public override void GoContinueExecuted (GoContinueCommand command)
    {
        // Leaves the battle first, then schedules the raid menu screen.
        this.QuitBattle();
        this.Publish(new OpenScreenCommand() { ContentType = typeof(RaidMenuViewModel), Schedule = true });
    }

    public override void PlaySound()
    {
        AudioManager.Instance.PlaySound(Service<MasterSettingService>.Instance.GetMusicByType("WinBattle"), 1f);
    }

    public override void ClosePopup()
    {
        // Closes the popup identified by this view's runtime type name.
        this.Publish(new ClosePopupCommand() {ContentViewName = this.GetType().Name});
    }

    protected override string GetAnimForHeroLeader()
    {
        return "idle";
    }
}
