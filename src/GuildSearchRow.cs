/*
 * Draws one guild in search or request lists from a GuildSearchRowData and handles its join, info
 * and cancel buttons. ScrollCellContent stores the data, fills name, owner, icon and public
 * marker, selects a view group by the SearchRowType name, and shows the join button only when the
 * user is not in a guild. Join and Cancel report results through GuildEvent notifications so the
 * outgoing request list or the screen status reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class GuildSearchRowData {
	public GuildScreenViewModel GuildScreen;
	public GuildInfo GuildInfo;
	public SearchRowType ViewType;
}

public class GuildSearchRow : ScrollItem {
	public Image Icon;
	public Image IsPublic;
	public Text GuildName;
	public Text OwnerName;
	public ObjectGroup ViewType;
	public GameObject BtnJoin;

	private GuildSearchRowData _data;

	public override void ScrollCellContent (object data)
	{
		if(data == null)
			return;
		_data = (GuildSearchRowData)data;
		UpdateGuildInfo(_data.GuildInfo);
		ViewType.Switch(_data.ViewType.ToString());
		BtnJoin.SetActive(!Service<GuildService>.Instance.IsInGuild());
	}

	void UpdateGuildInfo(GuildInfo guildInfo)
	{
		if(guildInfo == null)
			return;
		
		// An icon id of zero or less leaves the icon empty.
		Icon.sprite = null;
		if(guildInfo.Icon > 0)
			AssetLoaderManager.Instance.LoadSprite(guildInfo.Icon, sprite => {
				// Rows are reused, so the sprite is applied only if the row still shows a guild
				// with this icon id.
				if(_data != null && _data.GuildInfo != null && _data.GuildInfo.Icon == guildInfo.Icon)
					Icon.sprite = sprite;
			});
		IsPublic.enabled = guildInfo.Publish;
		GuildName.text = guildInfo.Name;
		OwnerName.text = guildInfo.OwnerName;
	}

	public void Join()
	{
		var action = new JoinGuildAction {
			GuildInfo = _data.GuildInfo
		};
		// Requested reloads the outgoing request list, Accepted refreshes screen status, and any
		// other status does nothing here.
		action.Execute(status => {
			switch(status) {
			case GuildMember.MemberStatus.Requested:
				EventNotifier<GuildEvent>.Instance.Notify("LoadListRequestOut");
				break;
			case GuildMember.MemberStatus.Accepted:
				EventNotifier<GuildEvent>.Instance.Notify("UpdateScreenStatus");
				break;
			}
		});
	}

	public void ShowInfo()
	{
		// Fetches the full guild and its members first, then opens the info popup and copies them,
		// with the screen reference, into its view model.
		Service<GuildService>.Instance.GetGuildInfo(_data.GuildInfo.Id, (res) =>
		{
			uFrameKernel.Instance.Publish(new OpenPopupCommand
			{
				ContentType = typeof(GuildInfoPopupViewModel),
				OnCreatedViewModel = model => {

					var vm = (GuildInfoPopupViewModel)model;
					vm.GuildInfo = res.Guild;
					vm.ListGuildMember = res.Members;
					vm.GuildScreen = _data.GuildScreen;
				}
			});
		});
	}

	public void Cancel()
	{
		// The cancel request reaches the service only after the confirm popup's yes callback.
		uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand {
			Content = string.Format(Localize.Get("CONFIRM_CANCEL_REQUEST_GUILD"), _data.GuildInfo.Name),
			CallbackYes = () => {
				Service<GuildService>.Instance.CancelRequest(_data.GuildInfo.Id, ()=>{
					EventNotifier<GuildEvent>.Instance.Notify("LoadListRequestOut");
				});
			}
		});
	}
}
