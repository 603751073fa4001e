/*
 * Tracks badges of two kinds, server-side UserBadgeNum and client-side LocalBadgeNum, plus a guild
 * chat badge. Callers subscribe per badge type and get the current badge immediately if one
 * exists. Later changes reported by the data service go to the callbacks listed under the changed
 * badge's Type. The data-change listeners are created on first subscribe and removed in OnRelease.
 * Load also wires a guild listener: joining a guild starts chat notifications and a history check,
 * and leaving clears the chat badge by publishing commands.
 */
using System;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.api;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;

public class BadgeNumService : Service<BadgeNumService>
{
	/// <summary>
	/// _isOpenChatBox mutes live chat messages while the box is open. _hasBadgeNumChat remembers
	/// that unread chat was found, so LoadBadgeHistory can re-show the badge without another
	/// request.
	/// </summary>
	private bool _isOpenChatBox = false;
	private bool _hasBadgeNumChat = false;

	/// <summary>
	/// Handle returned by OnReceiveChatMsg; 0 means no handler has been registered yet.
	/// </summary>
	private int _notifyReceived = 0;
	private EventListener _eventListener;
	private EventListener _listenServerBadgeChange;
	private EventListener _listenLocalBadgeChange;

	/// <summary>
	/// Callback lists keyed by badge type. A type gets its list on first Subscribe and keeps it,
	/// possibly empty, after Unsubscribe until CleanEvent.
	/// </summary>
	private readonly Dictionary<int, List<Action<UserBadgeNum>>> _mapServerBadgeEvent = new Dictionary<int, List<Action<UserBadgeNum>>> ();
	private readonly Dictionary<int, List<Action<LocalBadgeNum>>> _mapLocalBadgeEvent = new Dictionary<int, List<Action<LocalBadgeNum>>> ();

	public override void OnRelease ()
	{
		base.OnRelease ();
		DataService<long, UserData>.Instance.RemoveListener(_eventListener);
		DataService<long, UserData>.Instance.RemoveListener(_listenServerBadgeChange);
		DataService<long, UserData>.Instance.RemoveListener(_listenLocalBadgeChange);
	}

	public void Load()
	{
		LoadBadgeChat ();
		// Removing the previous listener first keeps repeated Load calls from stacking
		// guild-change handlers.
		DataService<long, UserData>.Instance.RemoveListener(_eventListener);
		_eventListener = DataService<long, UserData>.Instance.OnDataChange<UserGuild> (OnUserGuildChange);
	}

	/// <summary>
	/// Drops all callbacks but leaves the data-change listeners in place; later changes then find
	/// no callbacks and do nothing.
	/// </summary>
	public void CleanEvent()
	{
		foreach (int key in _mapServerBadgeEvent.Keys) {
			_mapServerBadgeEvent [key].Clear ();
		}
		_mapServerBadgeEvent.Clear ();

		foreach (int key in _mapLocalBadgeEvent.Keys) {
			_mapLocalBadgeEvent [key].Clear ();
		}
		_mapLocalBadgeEvent.Clear ();
	}

	#region Event Badge
	public void Subscribe(int type, Action<LocalBadgeNum> callback)
	{
		// Types below 1 are ignored, so zero or negative types never get a list.
		if (type < 1) return;

		List<Action<LocalBadgeNum>> lst;
		if (!_mapLocalBadgeEvent.TryGetValue (type, out lst)) {
			lst = new List<Action<LocalBadgeNum>> ();
			_mapLocalBadgeEvent.Add (type, lst);
		}

		// Delegates compare by target and method, so subscribing the same method twice for one
		// type keeps a single entry.
		if (!lst.Contains (callback)) {
			lst.Add (callback);
		}

		// The immediate call lets a subscriber show the current state without waiting for a
		// change; with no stored badge of that type there is no immediate call.
		LocalBadgeNum badge = GetBadgeLocal((short)type);
		if (badge != null) {
			callback (badge);
		}
		// The listener is created once and shared by all local types; the callback lists decide
		// who is notified.
		if (_listenLocalBadgeChange == null) {
			_listenLocalBadgeChange = DataService<long, UserData>.Instance.OnDataChange<LocalBadgeNum>(OnDataChangeLocal);
		}
	}

	public void Subscribe(int type, Action<UserBadgeNum> callback)
	{
		if (type < 1) return;

		List<Action<UserBadgeNum>> lst;
		if (!_mapServerBadgeEvent.TryGetValue (type, out lst)) {
			lst = new List<Action<UserBadgeNum>> ();
			_mapServerBadgeEvent.Add (type, lst);
		}

		if (!lst.Contains (callback)) {
			lst.Add (callback);
		}

		UserBadgeNum badge = GetBadge((short)type);
		if (badge != null) {
			callback(badge);
		}

		if (_listenServerBadgeChange == null) {
			_listenServerBadgeChange = DataService<long, UserData>.Instance.OnDataChange<UserBadgeNum>(OnDataChangeServer);
		}
	}

	public void Unsubscribe(int type, Action<LocalBadgeNum> callback)
	{
		if (type < 1) return;

		List<Action<LocalBadgeNum>> lst;
		if (_mapLocalBadgeEvent.TryGetValue (type, out lst)) {
			lst.Remove (callback);
		}
	}

	public void Unsubscribe(int type, Action<UserBadgeNum> callback)
	{
		if (type < 1) return;

		List<Action<UserBadgeNum>> lst;
		if (_mapServerBadgeEvent.TryGetValue (type, out lst)) {
			lst.Remove (callback);
		}
	}

	void OnDataChangeLocal(LocalBadgeNum badgeNum)
	{
		if (badgeNum == null) return;
		List<Action<LocalBadgeNum>> lst;
		// Changes to a Type with no subscribers are dropped here.
		if (_mapLocalBadgeEvent.ContainsKey (badgeNum.Type)) {
			if (_mapLocalBadgeEvent.TryGetValue (badgeNum.Type, out lst)) {
				foreach (var callback in lst) {
					if (callback != null) {
						callback (badgeNum);
					}
				}
			}
		}
	}

	void OnDataChangeServer(UserBadgeNum badgeNum)
	{
		if (badgeNum == null) return;
		List<Action<UserBadgeNum>> lst;
		if (_mapServerBadgeEvent.ContainsKey (badgeNum.Type)) {
			if (_mapServerBadgeEvent.TryGetValue (badgeNum.Type, out lst)) {
				foreach (var callback in lst) {
					if (callback != null) {
						callback (badgeNum);
					}
				}
			}
		}
	}
	#endregion

	public UserBadgeNum GetBadge(short type)
	{
		// A linear scan returns the first badge whose Type matches. It returns null when the store
		// gives no list, an empty list, or no match.
		List<UserBadgeNum> all = DataService<long, UserData>.Instance.GetAll<UserBadgeNum>();
		if (all == null) return null;
		int count = all.Count;
		if (count < 1) return null;
		for (int i = 0; i < count; i++) {
			UserBadgeNum badge = all [i];
			if (badge.Type == type) {
				return badge;
			}
		}
		return null;
	}

	public LocalBadgeNum GetBadgeLocal (short type)
	{
		List<LocalBadgeNum> all = DataService<long, UserData>.Instance.GetAll<LocalBadgeNum> ();
		if (all == null)
			return null;
		int count = all.Count;
		if (count < 1)
			return null;
		for (int i = 0; i < count; i++) {
			LocalBadgeNum badge = all [i];
			if (badge.Type == type) {
				return badge;
			}
		}
		return null;
	}

	/// <summary>
	/// Converts the enum to its short value and uses the same lookup.
	/// </summary>
	public UserBadgeNum GetBadge(com.lanbeto.aya2.flatbuffers.api.BadgeNumType type)
	{
		return GetBadge ((short)type);
	}

	#region Event Chat Badge
	public void LoadBadgeChat()
	{
		long guildId = Service<GuildService>.Instance.GuildId;
		// Chat registration happens only for a positive guild id.
		if (guildId > 0) {
			RegisterBadgeChat(guildId);
		}
	}


	public void LoadBadgeHistory()
	{
		// Once unread chat has been found, the flag skips the request and just re-shows the badge.
		if (_hasBadgeNumChat) {
			uFrameKernel.Instance.Publish (new EnableChatBadgeNumCommand () {
				Enable = true
			});
		} else {
			long guildId = Service<GuildService>.Instance.GuildId;
			if (guildId > 0) {
				ChatHistoryRequest chrq = new ChatHistoryRequest ();
				chrq.UpdateTime = false;
				chrq.Request<ChatHistoryResponse> (resp => {
					OnReceiveHistory(resp);
				});
			}
		}
	}

	void OnReceiveHistory (ChatHistoryResponse history)
	{
		var lastMessage = history.LastMessage;
		if(lastMessage != null) {
			long createTime = lastMessage.Created;
			UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;
			// The badge shows only if the last message is newer than LastOpenChat, was sent by
			// someone else, and LastOpenChat is nonzero. For example, Created 1500 with
			// LastOpenChat 1200 from another user turns the badge on; LastOpenChat 0 leaves it
			// off.
			if (createTime > 0 && createTime > userInfo.LastOpenChat && lastMessage.UserId != userInfo.UserId && userInfo.LastOpenChat != 0) {
				_hasBadgeNumChat = true;
				uFrameKernel.Instance.Publish (new EnableChatBadgeNumCommand () {
					Enable = true
				});
			}
		}

	}

	private void RegisterBadgeChat(long guildId) {
		// Removes the earlier handler first, so repeated registrations on guild changes leave only
		// one handler.
		if (_notifyReceived > 0)
		{
			Service<ChatRealtimeClient>.Instance.RemoveOnReceiveChatMsg(_notifyReceived);
		}
		_notifyReceived = Service<ChatRealtimeClient>.Instance.OnReceiveChatMsg(OnReceiveChatMsg);

		Service<ChatRealtimeClient>.Instance.SendJoinChannelMsg(guildId, DestType.GUILD, OnJoinChannelSuccess, OnJoinChannelError);
	}

	private void OnJoinChannelSuccess(ApiMsg apiMsg)
	{
	}

	private void OnJoinChannelError(int error)
	{
	}

	public void OpenChatBox(bool isOpen)
	{
		// Opening or closing the box resets the unread flag, so the next LoadBadgeHistory asks the
		// server again.
		_isOpenChatBox = isOpen;
		_hasBadgeNumChat = false;
	}

	public void ClearBadgeNumChat()
	{
		uFrameKernel.Instance.Publish(new EnableChatBadgeNumCommand() { Enable = false });
	}
	#endregion

	private void OnReceiveChatMsg(ApiMsg apiMsg)
	{
		// While the chat box is open, incoming messages never raise the badge.
		if (_isOpenChatBox) {
			return;
		}

		if (apiMsg.DataType == AnyApiMsg.ChatTalkReq) {
			var chatTalk = apiMsg.Data<ChatTalkReq> ();
			// Only talk messages aimed at the current guild's channel raise the badge.
			if (chatTalk != null && chatTalk.Value.DestType == DestType.GUILD && chatTalk.Value.DestId == Service<GuildService>.Instance.GuildId) {
				uFrameKernel.Instance.Publish (new EnableChatBadgeNumCommand () {
					Enable = true
				});
			}
		}
	}

	private void OnUserGuildChange(UserGuild userGuild)
	{
		// Kicked, disbanded and none states clear the chat box and hide the badge. Member and
		// owner states re-register chat and check history. Any other state does nothing.
		GuildState state = (GuildState)userGuild.State;
		if (state == GuildState.KICKED || state == GuildState.DISBANDED || state == GuildState.NONE) {
			uFrameKernel.Instance.Publish(new ClearChatBoxFromOutsideCommand());
			uFrameKernel.Instance.Publish(new EnableChatBadgeNumCommand() { Enable = false });
		} else if (state == GuildState.MEMBER || state == GuildState.OWNER) {
			LoadBadgeChat ();
			LoadBadgeHistory ();
		}
	}
}
