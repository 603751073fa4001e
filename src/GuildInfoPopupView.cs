/*
 * Shows one guild's details. When the view model's guild info changes, the name, owner, about text
 * and icon are filled in. Before each show, the member list is rebuilt from the view model and the
 * count is written against the service's member limit. The join button is shown only when the
 * player is not already in a guild.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class GuildInfoPopupView : GuildInfoPopupViewBase
{
    //Add UI references here
    public Image imgIcon;

    public Text txtGuildName;

    public Text txtGuildOwner;

    public Text txtMemberCount;

    public InputField inputAbout;

    public GameObject btnJoin;


    //UI Reference (do not delete this comment)
    public LoopVerticalScrollRect ListMember;

    public override void GuildInfoChanged(GuildInfo arg1)
    {
        var value = arg1;

        // A null guild info leaves the previous texts and icon in place.
        if (value != null)
        {
            txtGuildName.text = value.Name;
            txtGuildOwner.text = value.OwnerName;
            inputAbout.text = value.About;
            AssetLoaderManager.Instance.LoadSprite(arg1.Icon, spr => ViewBase.SetImage(imgIcon, spr));
        }
    }

    public override void BeforeShow()
    {
        base.BeforeShow();

        LoadListMember();
        // The join button visibility is re-evaluated on every show, so it follows the player's
        // current guild state.
        btnJoin.SetActive(!Service<GuildService>.Instance.IsInGuild());
    }

    public override ViewBase ListMemberCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    void LoadListMember()
    {
        var listData = new List<GuildMemberRowData>();

        foreach (var member in GuildInfoPopup.ListGuildMember)
        {
            listData.Add(CreateMemberRow(member, MemberViewType.Member));
        }
        ListMember.SetListOnEnable(listData);

        // With 12 members and a limit of 30, the template gets 12 and 30 as its first two
        // arguments.
        txtMemberCount.text = string.Format(Localize.Get("GUILD_MEMBER_COUNT"), GuildInfoPopup.ListGuildMember.Count, Service<GuildService>.Instance.GetMaxMember());
    }

    /// <summary>
    /// Wraps a member and its display mode into the row data the scroll list uses; every caller
    /// here passes MemberViewType.Member.
    /// </summary>
    GuildMemberRowData CreateMemberRow(GuildMember member, MemberViewType viewType)
    {
        var rowData = new GuildMemberRowData
        {
            GuildMember = member,
            MemberViewType = viewType,
        };

        return rowData;
    }
}
