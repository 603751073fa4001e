/*
 * Shows one guild history entry: user name, time elapsed since the entry, and action text built by
 * GuildService, with a home button hidden on the viewer's own entries.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GuildHistoryRow : ScrollItem
{
	public Image Icon;
	public Text Name;
	public Text Time;
	public Text Action;
	public GameObject HomeButton;

	private GuildHistoryInfo _data;

	public override void ScrollCellContent (object data)
	{
		if(data == null)
			return;
		this._data = (GuildHistoryInfo)data;
		UpdateInfo(_data);
	}

	private void UpdateInfo(GuildHistoryInfo info) {
		if(info == null)
			return;

		// Every entry uses the same image from the resource config.
		var res = Service<MasterSettingService>.Instance.GetResourceConfig();
		AssetLoaderManager.Instance.LoadSprite(res.GetImage("Commander"), spr =>
		{
			Icon.sprite = spr;
		});

		Name.text = info.UserName;
		var now = TimeHelper.CurrentTimeStamp();
		// The difference is read as milliseconds, so an entry 90000 ms old becomes a 1.5-minute
		// span.
		var deltaTimeSpan = TimeSpan.FromMilliseconds(now - info.Time); 
		 
		Time.text = Formatter.FormatTimeSpan(deltaTimeSpan);
		Action.text = Service<GuildService>.Instance.ConvertHistoryAction(info.Action, info.UserName);

		HomeButton.SetActive(info.UserId != Service<UserInfoService>.Instance.UserInfo.Id);
	}

	public void GoHome() {
		Service<UserFriendService>.Instance.GoHome(_data.UserId);
	}
}
