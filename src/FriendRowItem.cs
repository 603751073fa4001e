/*
 * Renders one friend-list row from a FriendRowData handed in by the scroll view and sends its
 * buttons to friend actions and UserFriendService. ScrollCellContent must run first: it stores
 * _data, which every button handler reads, and picks the row layout by FriendRowType. The
 * _enableAttack flag gates Attack: it is set for Normal rows, cleared while a removal prompt is
 * pending, and restored if that removal fails or is cancelled. The honor area shows either a
 * countdown or a send button, and is redrawn after a send succeeds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FriendRowItem : ScrollItem
{
	public Image Avatar;
	public TextMeshProUGUI Level;	
	public Text Nickname;
	public Text LastLogin;
	public ObjectSwitcher Switcher;
	public TextMeshProUGUI RemainHonorTime;
	public ObjectSwitcher HonorSwitcher;

	private FriendRowData _data;
	/// <summary>
	/// Set true only in UpdateRowType for Normal rows; Attack does nothing while it is false.
	/// </summary>
	private bool _enableAttack;

	/// <summary>
	/// Null data leaves the row showing whatever it held before.
	/// </summary>
	public override void ScrollCellContent (object data)
	{
		if (data == null)
			return;
		_data = (FriendRowData)data;
		var userInfo = _data.UserInfo;

		// Runs before the text fields are filled, so the switcher already shows the layout for
		// this row type.
		UpdateRowType();

		// The sprite arrives later through a callback; the null check covers the Avatar image
		// being destroyed before then.
		AssetLoaderManager.Instance.LoadSprite(userInfo.AvatarId, (sprite)=>{
			if(Avatar != null)
				Avatar.sprite = sprite;
		});		
		Nickname.text = userInfo.Nickname;
		LastLogin.text = Formatter.FormatFriendTimeSpan(userInfo.GetLastLoginTime());
		Level.text = string.Format("Lv{0}", userInfo.Level);

		UpdateRemainHonorTime();
	}

	void UpdateRowType() {
		var rt = _data.FriendRowType;
		// The switcher target is the enum member name, e.g. "Normal".
		Switcher.Switch(rt.ToString());
		if(rt == FriendRowType.Normal)
			_enableAttack = true;
		if(rt == FriendRowType.Normal)
			EventNotifier<SocialEvent>.Instance.Notify("OnSwitchFriendStatus", _data.UserInfo.UserId);
	}

	public void UpdateRemainHonorTime() {
		// A RemainHonorTime of 0 or less shows the send button; a positive value shows the
		// formatted time left instead.
		if(_data.RemainHonorTime > 0) {
			RemainHonorTime.text = Formatter.GetRemainTimeEasy(_data.RemainHonorTime);
			HonorSwitcher.Switch("RemainTime");
		}
		else
			HonorSwitcher.Switch("SendHonor");
	}

	public void RemoveFriend() {
		// Blocks Attack while the removal prompt is open; only the error and cancel callbacks turn
		// it back on.
		_enableAttack = false;
		var removeFriendAction = new RemoveFriendAction{
			FriendId = _data.UserInfo.UserId,
			ConfirmMsg = string.Format(Localize.Get("FRIEND_REMOVE_FRIEND_CONFIRM"), _data.UserInfo.Nickname),
			OnErrorAction = () => {
				_enableAttack = true;
			},
			OnCancel = () => {
				_enableAttack = true;
			}
		};
		removeFriendAction.Execute();
	}

	public void VisitHome() {
		var userInfo = _data.UserInfo;
		Service<UserFriendService>.Instance.GoHome(userInfo.UserId);
	}

	public void Attack() {
		if(_enableAttack)
			Service<UserFriendService>.Instance.Attack(_data.UserInfo.UserId);
	}

	public void AcceptRequest() {
		var confirmFriendAction = new ConfirmFriendAction {
			FriendId = _data.UserInfo.UserId,
			IsAccept = true,
			Name = _data.UserInfo.Nickname
		};
		confirmFriendAction.Execute();
	}

	public void DenyRequest() {
		var confirmFriendAction = new ConfirmFriendAction {
			FriendId = _data.UserInfo.UserId,
			IsAccept = false,
			Name = _data.UserInfo.Nickname
		};
		confirmFriendAction.Execute();		
	}

	public void RemoveRequestOut() {
		var removeFriendAction = new RemoveFriendAction {
			Cannel = true,
			FriendId = _data.UserInfo.UserId,
			ConfirmMsg = string.Format(Localize.Get("FRIEND_CONFIRM_CANCEL_ADD_FRIEND"), _data.UserInfo.Nickname)
		};
		removeFriendAction.Execute();
	}

	public void SendHonor() {
		
		var action = new SendHonorAction {
			FriendId = _data.UserInfo.UserId,
			Nickname = _data.UserInfo.Nickname
		};
		action.Execute(() => {
			
			// Re-reads the remaining time from the service after the send, then redraws the honor
			// area.
			_data.RemainHonorTime = Service<UserFriendService>.Instance.GetRemainHonorTime(_data.UserInfo.UserId);
			UpdateRemainHonorTime();
		});
	}
}
