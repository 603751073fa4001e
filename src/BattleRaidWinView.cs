/*
 * Raid win variant of the end status view. It refreshes the server raid stages when shown and
 * fills the time and damage labels from raid result data. On continue, it quits the battle and
 * schedules the raid menu. Unlike the base view, it always loads the leader hero and plays the
 * idle clip.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using com.lanbeto.aya2.flatbuffers.common;

public class BattleRaidWinView : BattleRaidWinViewBase
{
    public Text LbTime;
    public Text LbDamage;
    public Text LbTotalDamage;

    public override void VisibleChanged (bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            // The stage list is fetched with empty success and error callbacks; the final argument
            // is true.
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
        this.QuitBattle();
        this.Publish(new OpenScreenCommand() { ContentType = typeof(RaidMenuViewModel), Schedule = true });
    }

    public override void ShowAnimLeader()
    {
        // Loads the leader unconditionally, whereas the base loads it only for a lose.
        this.BattleEndStatus.Execute(new LoadHeroLeaderCommand());
    }

    protected override string GetAnimForHeroLeader()
    {
        return "idle";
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
}
