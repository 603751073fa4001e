/*
 * Defines the data carried into a guild member row and the row that draws it. ScrollCellContent
 * stores the GuildMemberRowData, picks the layout from MemberViewType, then fills the member
 * fields; every button handler later reads that stored data. Buttons run guild actions and, on
 * success, broadcast GuildEvent names such as "LoadListMember" or "UpdateScreenStatus" so list
 * screens reload, or close the delegate popup. Check-in state is shared across rows through the
 * "CheckIn" event: the current user's row listens once and disables both check-in buttons when it
 * fires.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Payload the scroll view hands to each GuildMemberRow through ScrollCellContent.
/// </summary>
public class GuildMemberRowData {
	public GuildMember GuildMember;
	public MemberViewType MemberViewType;
	public bool ShowCheckIn;
}

public class GuildMemberRow : ScrollItem {
	public Image Avatar;
	public TMPro.TextMeshProUGUI Level;
	public Text Nickname;
	public Text LastLogin;
	public GameObject MasterIcon;
	public ObjectSwitcher MainSwitcher;
	public AnimButton ButtonCheckIn1, ButtonCheckIn2;
	public ObjectSwitcher MemberSwitcher;
	public ObjectSwitcher NotCheckInSwitcher;
	public ObjectSwitcher SubMasterSwitcher;
	public GameObject KickButton;

	private GuildMemberRowData _data;

	public override void ScrollCellContent (object data)
	{
		if(data == null)
			return;
		_data = (GuildMemberRowData)data;
		// Layout is chosen before the member fields are filled; UpdateGuildMember then picks
		// sub-layouts inside it.
		UpdateViewType(_data.MemberViewType);
		UpdateGuildMember(_data.GuildMember);
	}

	void UpdateGuildMember(GuildMember guildMember)
	{
		if(guildMember == null)
			return;
		
		// An AvatarId of zero or less leaves the avatar empty.
		Avatar.sprite = null;
		if(guildMember.AvatarId > 0)
			AssetLoaderManager.Instance.LoadSprite(guildMember.AvatarId, spr => {
				// Rows are reused while scrolling, so the sprite is applied only if the row still
				// holds a member with the same AvatarId when loading finishes.
				if(_data != null && _data.GuildMember != null && _data.GuildMember.AvatarId == guildMember.AvatarId)
					Avatar.sprite = spr;
			});

		Level.text = string.Format("Lv{0}", guildMember.Level);
		Nickname.text = guildMember.Nickname;
		LastLogin.text = Localize.Get("LAST_LOGIN") + " " + Formatter.FormatDeltaTimeByTimeStamp(guildMember.GetLastLoginTime());

		// Only the current user's row gets check-in buttons; other rows get the go-home button in
		// the same slots.
		var isMyself = Service<GuildService>.Instance.IsMine(guildMember);
		if(isMyself) {
			var canCheckIn = Service<GuildService>.Instance.CanCheckIn(guildMember);
			ButtonCheckIn1.Interactable = canCheckIn;
			ButtonCheckIn2.Interactable = canCheckIn;
			// Each refresh of the user's own row registers a one-shot listener; the first
			// "CheckIn" notification turns both buttons off, with null checks in case the buttons
			// were destroyed.
			EventNotifier<GuildEvent>.Instance.ListenOnce("CheckIn", () => {
				if(ButtonCheckIn1 != null)
					ButtonCheckIn1.Interactable = false;
				if(ButtonCheckIn2 != null)
					ButtonCheckIn2.Interactable = false;
			});
		}
		MasterIcon.SetActive(guildMember.IsMaster());
		if(isMyself) {
			MemberSwitcher.Switch("CheckIn");
			NotCheckInSwitcher.Switch("CheckIn");
		} else {
			MemberSwitcher.Switch("GoHome");
			NotCheckInSwitcher.Switch("GoHome");
		}
		// A current sub master gets the dismiss option, anyone else the appoint option.
		if(guildMember.SubMaster)
			SubMasterSwitcher.Switch("SubDismissal");
		else
			SubMasterSwitcher.Switch("SubAppointment");
	}

	void UpdateViewType(MemberViewType type)
	{
		MainSwitcher.Switch(type.ToString());
		switch(type) {
		case MemberViewType.Edit:
			// Only the Edit layout touches the kick button, showing it only when GuildService
			// reports the viewer as master.
			KickButton.SetActive(Service<GuildService>.Instance.IsMaster());
			break;
		}
	}


	public void Accept()
	{
		var action = new AcceptJoinGuildAction {
			MemberId = _data.GuildMember.UserId,
			Nickname = _data.GuildMember.Nickname
		};
		action.Execute(()=>{
			// After acceptance the member list reloads first, then request and member lists are
			// told to refresh and this row switches to the Edit layout.
			Service<GuildService>.Instance.ReloadListMember(()=>{
				EventNotifier<GuildEvent>.Instance.Notify("LoadListRequestIn");
				EventNotifier<GuildEvent>.Instance.Notify("LoadListMember");
				UpdateViewType(MemberViewType.Edit);
			});
		});
	}

	public void GoHome()
	{
		var member = _data.GuildMember;
		Service<UserFriendService>.Instance.GoHome(member.UserId);
	}

	public void Kick()
	{
		var action = new KickGuildMemberAction {
			Member = _data.GuildMember
		};
		action.Execute(()=>{
			EventNotifier<GuildEvent>.Instance.Notify("LoadListRequestIn");
			EventNotifier<GuildEvent>.Instance.Notify("LoadListMember");
		});
	}

	public void Refuse()
	{
		var action = new RefuseGuildRequestAction {
			UserId = _data.GuildMember.UserId,
			Nickname = _data.GuildMember.Nickname
		};
		action.Execute(()=>{
			EventNotifier<GuildEvent>.Instance.Notify("LoadListRequestIn");
		});
	}

	public void CheckIn()
	{
		var action = new CheckInAction {
			Member = _data.GuildMember
		};
		action.Execute((member)=>{
			// Reaches the one-shot listener set in UpdateGuildMember, which disables the check-in
			// buttons.
			EventNotifier<GuildEvent>.Instance.Notify("CheckIn");
		});
	}

	public void ClickDelegate () {
		// On success the screen status refreshes and the delegate popup closes; SubAppointment and
		// SubDismissal finish the same way.
		Service<GuildService>.Instance.ChangeLeader(_data.GuildMember, () => {
			EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
			uFrameKernel.Instance.Publish(new ClosePopupCommand
			{
				ContentType = typeof(GuildDelegatePopupViewModel)
			});
		});
	}

	public void SubAppointment () {
		var delegateSubMasterAction = new DelegateSubMasterAction {
			SubMasterId = _data.GuildMember.UserId,
			SubMasterName = _data.GuildMember.Nickname
		};
		delegateSubMasterAction.Execute(() => {
			EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
			uFrameKernel.Instance.Publish(new ClosePopupCommand
			{
				ContentType = typeof(GuildDelegatePopupViewModel)
			});
		});
	}

	public void SubDismissal () {
		var dismissalSubMasterAction = new DismissalSubMasterAction {
			SubMasterId = _data.GuildMember.UserId,
			SubMasterName = _data.GuildMember.Nickname
		};
		dismissalSubMasterAction.Execute(() => {
			EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
			uFrameKernel.Instance.Publish(new ClosePopupCommand
			{
				ContentType = typeof(GuildDelegatePopupViewModel)
			});
		});
	}
}
