/*
 * Gates outgoing battle and room messages by a current state, sends them through a realtime
 * client, and decodes replies into typed payloads. ChangeBattleRealtimeState swaps two delegates
 * together: _processSend checks the Cmd and SubCmd of an outgoing FlatBuffers BattleMsg against
 * that state's allowed set, and _processReceiveOrResponse turns pushed notifications into a
 * RoomUpdateRecv, BattleInfoRecv, SearchRoomResp, TickRecv, GetTicksResp or null. Each SendX
 * method passes its own decoder into Send, so a reply is decoded by the decoder of the state in
 * force when it was sent. OnNotify instead uses whichever decoder is current when the notification
 * arrives. A rejected send logs a message and reports error code 32.
 */
using System;
using com.lanbeto.aya2.flatbuffers.multi;
using Google.FlatBuffers;
using UnityEngine;

public class BattleRealtimeClient : Service<BattleRealtimeClient>
{
	/// <summary>
	/// Each value selects one sender and decoder pair in ChangeBattleRealtimeState.
	/// </summary>
	public enum BattleRealtimeState
	{
		Connect = 0,
		Init = 1,
		Owner = 2,
		Member = 3,
		Battle = 4
	}

	private readonly IRealtimeClient _client;

	/// <summary>
	/// Starts at Connect, which matches the delegates the constructor installs through
	/// ResetToProcessDefault.
	/// </summary>
	private BattleRealtimeState _battleRealtimeState = BattleRealtimeState.Connect;

	/// <summary>
	/// The current state's validating sender. It takes the raw message bytes, a callback for the
	/// decoded reply, and an error callback with an int code.
	/// </summary>
	private Action<byte[], Action<object>, Action<int>> _processSend;

	/// <summary>
	/// Read only by OnNotify. Request replies use the decoder captured by the SendX method that
	/// sent them.
	/// </summary>
	private Func<BattleMsg, object> _processReceiveOrResponse;

	public BattleRealtimeClient()
	{
		_client = new RealtimeClient(this);
		var setting = MasterSettingService.ServerSetting;
		// InitSetting is called only when both the server setting and its battle connect setting
		// are non-null.
		if (setting != null && setting.BattleSettingConnect != null)
		{
			_client.InitSetting(setting.BattleSettingConnect);
		}

		// The delegates must be set before any SendMsg or notification, because both invoke them
		// without a null check.
		ResetToProcessDefault();
	}

	/// <summary>
	/// Skips the state gate completely, so it works in any state.
	/// </summary>
	public void SendCloseConnectBattle()
	{
		var data = BattleRealtimeBuilder.GetDataForCloseConnect();
		var byteBuffer = new ByteBuffer(data);
		var battleMsg = BattleMsg.GetRootAsBattleMsg(byteBuffer);
		// Null callbacks mean the reply and any error are ignored.
		_client.Request(battleMsg.MsgId, data, null, null);
	}

	/// <summary>
	/// Sets only the delegates and leaves _battleRealtimeState unchanged. In the constructor that
	/// field is already Connect.
	/// </summary>
	private void ResetToProcessDefault()
	{
		_processSend = SendConnect;
		_processReceiveOrResponse = ProcessConnectResponse;
	}

	/// <summary>
	/// byteData must be a complete BattleMsg buffer, because every sender parses its root to read
	/// Cmd and SubCmd.
	/// </summary>
	public void SendMsg(byte[] byteData, Action<object> callback = null, Action<int> callbackError = null)
	{
		_processSend(byteData, callback, callbackError);
	}

	/// <summary>
	/// A switch affects the next SendMsg and later notifications. Requests already in flight still
	/// decode with the decoder bound when they were sent.
	/// </summary>
	public void ChangeBattleRealtimeState(BattleRealtimeState battleRealtimeState)
	{
		_battleRealtimeState = battleRealtimeState;
		switch (_battleRealtimeState)
		{
			case BattleRealtimeState.Connect :
				_processSend = SendConnect;
				_processReceiveOrResponse = ProcessConnectResponse;
				break;
			case BattleRealtimeState.Init :
				_processSend = SendInit;
				_processReceiveOrResponse = ProcessInitResponse;
				break;
			case BattleRealtimeState.Owner :
				_processSend = SendOwner;
				_processReceiveOrResponse = ProcessOwnerResponse;
				break;
			case BattleRealtimeState.Member :
				_processSend = SendMember;
				_processReceiveOrResponse = ProcessMemberResponse;
				break;
			case BattleRealtimeState.Battle :
				_processSend = SendBattle;
				_processReceiveOrResponse = ProcessBattleResponse;
				break;
			// Catches values cast outside the enum, such as (BattleRealtimeState)7. These fall
			// back to the Connect delegates, while _battleRealtimeState keeps 7 and shows it in
			// the log text.
			default :
				_processSend = SendConnect;
				_processReceiveOrResponse = ProcessConnectResponse;
				break;
		}
	}

	#region CONNECT

	/// <summary>
	/// In the Connect state the only message allowed out is Cmd.BATTLE with
	/// SubCmd.BATTLE_RECONNECT.
	/// </summary>
	private void SendConnect(byte[] param, Action<object> callback = null, Action<int> callbackError = null)
	{
		var byteBuffer = new ByteBuffer(param);
		var battleMsg = BattleMsg.GetRootAsBattleMsg(byteBuffer);
		var cmd = battleMsg.Cmd;
		var subCmd = battleMsg.SubCmd;
		if (cmd == Cmd.BATTLE)
		{
			if (subCmd == SubCmd.BATTLE_RECONNECT)
			{
				// The lambda decodes first and then calls back. If callback is null the reply is
				// still decoded and then discarded.
				Send(battleMsg.MsgId, param, data => { callback?.Invoke(ProcessConnectResponse(data)); },
					callbackError);
			}
			else
			{
				SendInvalidMsg(callbackError);
			}
		}
		else
		{
			SendInvalidMsg(callbackError);
		}
	}

	private object ProcessConnectResponse(BattleMsg battleMsg)
	{
		switch (battleMsg.SubCmd)
		{
			case SubCmd.BATTLE_RECONNECT :
				var battleInfoResp_BATTLE_RECONNECT = battleMsg.Data<BattleInfoRecv>();
				// Returns the BattleInfoRecv payload, or null when Data yields none.
				return battleInfoResp_BATTLE_RECONNECT ?? (object)null;
			default :
				// Logs and returns null. A send callback is still invoked, with null.
				ReceiveInvalidMsg(battleMsg);
				return null;
		}
	}

	#endregion

	#region INIT

	private void SendInit(byte[] param, Action<object> callback = null, Action<int> callbackError = null)
	{
		var byteBuffer = new ByteBuffer(param);
		var battleMsg = BattleMsg.GetRootAsBattleMsg(byteBuffer);
		var cmd = battleMsg.Cmd;
		var subCmd = battleMsg.SubCmd;
		// Cmd is checked first, so a non-ROOM message is rejected whatever its SubCmd is.
		if (cmd != Cmd.ROOM)
		{
			SendInvalidMsg(callbackError);
			return;
		}

		if (subCmd == SubCmd.ROOM_GET || subCmd == SubCmd.ROOM_CREATE || subCmd == SubCmd.ROOM_JOIN ||
		    subCmd == SubCmd.ROOM_SEARCH)
		{
			Send(battleMsg.MsgId, param, data => { callback?.Invoke(ProcessInitResponse(data)); }, callbackError);
		}
		else
		{
			SendInvalidMsg(callbackError);
		}
	}

	/// <summary>
	/// ROOM_SEARCH yields a SearchRoomResp, and the other three room sub-commands yield a
	/// RoomUpdateRecv. A missing payload leaves output null.
	/// </summary>
	private object ProcessInitResponse(BattleMsg battleMsg)
	{
		object output = null;
		switch (battleMsg.SubCmd)
		{
			case SubCmd.ROOM_CREATE :
				var roomUpdateResp_ROOM_CREATE = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_CREATE != null)
				{
					output = roomUpdateResp_ROOM_CREATE;
				}

				break;
			case SubCmd.ROOM_JOIN :
				var roomUpdateResp_ROOM_JOIN = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_JOIN != null)
				{
					output = roomUpdateResp_ROOM_JOIN;
				}

				break;
			case SubCmd.ROOM_SEARCH :
				var searchRoomResp_ROOM_SEARCH = battleMsg.Data<SearchRoomResp>();
				if (searchRoomResp_ROOM_SEARCH != null)
				{
					output = searchRoomResp_ROOM_SEARCH;
				}

				break;
			case SubCmd.ROOM_GET :
				var roomUpdateResp_ROOM_GET = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_GET != null)
				{
					output = roomUpdateResp_ROOM_GET;
				}

				break;
			default :
				ReceiveInvalidMsg(battleMsg);
				return null;
		}

		return output;
	}

	#endregion

	#region OWNER

	private void SendOwner(byte[] param, Action<object> callback = null, Action<int> callbackError = null)
	{
		var byteBuffer = new ByteBuffer(param);
		var battleMsg = BattleMsg.GetRootAsBattleMsg(byteBuffer);
		var cmd = battleMsg.Cmd;
		var subCmd = battleMsg.SubCmd;
		if (cmd != Cmd.ROOM)
		{
			SendInvalidMsg(callbackError);
			return;
		}

		// The owner can edit, kick, leave and ready. Unready is absent here but allowed for
		// members.
		if (subCmd == SubCmd.ROOM_EDIT || subCmd == SubCmd.ROOM_GET || subCmd == SubCmd.ROOM_KICK ||
		    subCmd == SubCmd.ROOM_LEAVE || subCmd == SubCmd.ROOM_READY)
		{
			Send(battleMsg.MsgId, param, data => { callback?.Invoke(ProcessOwnerResponse(data)); }, callbackError);
		}
		else
		{
			SendInvalidMsg(callbackError);
		}
	}

	/// <summary>
	/// ROOM_RECEIVE_UPDATE and ROOM_GO cannot be sent in this state, so they are handled here for
	/// incoming messages.
	/// </summary>
	private object ProcessOwnerResponse(BattleMsg battleMsg)
	{
		object output = null;
		switch (battleMsg.SubCmd)
		{
			case SubCmd.ROOM_EDIT :
				var roomUpdateResp_ROOM_EDIT = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_EDIT != null)
				{
					output = roomUpdateResp_ROOM_EDIT;
				}

				break;
			case SubCmd.ROOM_GET :
				var roomUpdateResp_ROOM_GET = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_GET != null)
				{
					output = roomUpdateResp_ROOM_GET;
				}

				break;
			// KICK, LEAVE and GO are accepted without reading a payload and return null, and they
			// are not logged as invalid.
			case SubCmd.ROOM_KICK : break;
			case SubCmd.ROOM_LEAVE : break;
			case SubCmd.ROOM_READY :
				var roomUpdateResp_ROOM_READY = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_READY != null)
				{
					output = roomUpdateResp_ROOM_READY;
				}

				break;
			case SubCmd.ROOM_RECEIVE_UPDATE :
				var roomUpdateRecv_ROOM_RECEIVE_UPDATE = battleMsg.Data<RoomUpdateRecv>();
				Debug.Log("ROOM_RECEIVE_UPDATE");
				if (roomUpdateRecv_ROOM_RECEIVE_UPDATE != null)
				{
					output = roomUpdateRecv_ROOM_RECEIVE_UPDATE;
				}

				break;
			case SubCmd.ROOM_GO : break;
			default :
				ReceiveInvalidMsg(battleMsg);
				return null;
		}

		return output;
	}

	#endregion

	#region MEMBER

	private void SendMember(byte[] param, Action<object> callback = null, Action<int> callbackError = null)
	{
		var byteBuffer = new ByteBuffer(param);
		var battleMsg = BattleMsg.GetRootAsBattleMsg(byteBuffer);
		var cmd = battleMsg.Cmd;
		var subCmd = battleMsg.SubCmd;
		if (cmd != Cmd.ROOM)
		{
			SendInvalidMsg(callbackError);
			return;
		}

		// The member set allows UNREADY but not EDIT or KICK, unlike the owner set.
		if (subCmd == SubCmd.ROOM_GET || subCmd == SubCmd.ROOM_LEAVE || subCmd == SubCmd.ROOM_READY ||
		    subCmd == SubCmd.ROOM_UNREADY)
		{
			Send(battleMsg.MsgId, param, data => { callback?.Invoke(ProcessMemberResponse(data)); }, callbackError);
		}
		else
		{
			SendInvalidMsg(callbackError);
		}
	}

	private object ProcessMemberResponse(BattleMsg battleMsg)
	{
		object output = null;
		switch (battleMsg.SubCmd)
		{
			case SubCmd.ROOM_GET :
				var roomUpdateResp_ROOM_GET = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_GET != null)
				{
					output = roomUpdateResp_ROOM_GET;
				}

				break;
			case SubCmd.ROOM_LEAVE : break;
			case SubCmd.ROOM_READY :
				var roomUpdateResp_ROOM_READY = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_READY != null)
				{
					output = roomUpdateResp_ROOM_READY;
				}

				break;
			case SubCmd.ROOM_UNREADY :
				var roomUpdateResp_ROOM_UNREADY = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_ROOM_UNREADY != null)
				{
					output = roomUpdateResp_ROOM_UNREADY;
				}

				break;
			case SubCmd.ROOM_RECEIVE_UPDATE :
				var roomUpdateRecv_ROOM_RECEIVE_UPDATE = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateRecv_ROOM_RECEIVE_UPDATE != null)
				{
					output = roomUpdateRecv_ROOM_RECEIVE_UPDATE;
				}

				break;
			case SubCmd.ROOM_GO :
				Debug.Log("SubCmd.ROOM_GO");
				break;
			// Unlike the other room cases, ROOM_RECEIVE_KICK is decoded as SearchRoomResp, so a
			// caller must cast to that type.
			case SubCmd.ROOM_RECEIVE_KICK :
				var roomUpdateResp_ROOM_RECEIVE_KICK = battleMsg.Data<SearchRoomResp>();
				if (roomUpdateResp_ROOM_RECEIVE_KICK != null)
				{
					output = roomUpdateResp_ROOM_RECEIVE_KICK;
				}

				break;
			default :
				ReceiveInvalidMsg(battleMsg);
				return null;
		}

		return output;
	}

	#endregion

	#region BATTLE

	/// <summary>
	/// BATTLE_RECONNECT is allowed here as well as in Connect. Sub-commands named BATTLE_RECEIVE_*
	/// are not sendable.
	/// </summary>
	private void SendBattle(byte[] param, Action<object> callback = null, Action<int> callbackError = null)
	{
		var byteBuffer = new ByteBuffer(param);
		var battleMsg = BattleMsg.GetRootAsBattleMsg(byteBuffer);
		var cmd = battleMsg.Cmd;
		var subCmd = battleMsg.SubCmd;
		if (cmd != Cmd.BATTLE)
		{
			SendInvalidMsg(callbackError);
			return;
		}

		if (subCmd == SubCmd.BATTLE_FINISHED || subCmd == SubCmd.BATTLE_GET_TICKS ||
		    subCmd == SubCmd.BATTLE_GO_BACK || subCmd == SubCmd.BATTLE_LEAVE || subCmd == SubCmd.BATTLE_LOAD_DONE ||
		    subCmd == SubCmd.BATTLE_PICK_SKILL || subCmd == SubCmd.BATTLE_PUSH_POWER ||
		    subCmd == SubCmd.BATTLE_RECONNECT || subCmd == SubCmd.BATTLE_RECONNECT_DONE ||
		    subCmd == SubCmd.BATTLE_CONTINUE || subCmd == SubCmd.BATTLE_CONTINUE_DONE ||
		    subCmd == SubCmd.BATTLE_PICK_PANEL)
		{
			Send(battleMsg.MsgId, param, data => { callback?.Invoke(ProcessBattleResponse(data)); }, callbackError);
		}
		else
		{
			SendInvalidMsg(callbackError);
		}
	}

	/// <summary>
	/// Forwards to _client.Request with onError unchanged. The reply bytes are parsed into a
	/// BattleMsg only when onSuccess is non-null.
	/// </summary>
	private void Send(int id, byte[] param, Action<BattleMsg> onSuccess, Action<int> onError)
	{
		_client.Request(id,
			param,
			data =>
			{
				if (onSuccess != null)
				{
					var byteBuffer = new ByteBuffer(data);
					var battleMsg = BattleMsg.GetRootAsBattleMsg(byteBuffer);
					onSuccess(battleMsg);
				}
			},
			onError);
	}

	/// <summary>
	/// Payload types: BattleInfoRecv for load-done, leave, disconnect, reconnect and reconnect-done
	/// updates; TickRecv for a single tick; GetTicksResp for a tick batch; RoomUpdateRecv for
	/// BATTLE_GO_BACK. Any other case returns null.
	/// </summary>
	private object ProcessBattleResponse(BattleMsg battleMsg)
	{
		object output = null;
		switch (battleMsg.SubCmd)
		{
			// These null-returning cases are known sub-commands, so unlike the default branch they
			// produce no invalid-message log.
			case SubCmd.BATTLE_LOAD_DONE : break;
			case SubCmd.BATTLE_RECEIVE_LOAD_DONE :
				var battleInfoResp_BATTLE_RECEIVE_LOAD_DONE = battleMsg.Data<BattleInfoRecv>();
				if (battleInfoResp_BATTLE_RECEIVE_LOAD_DONE != null)
				{
					output = battleInfoResp_BATTLE_RECEIVE_LOAD_DONE;
				}

				break;
			case SubCmd.BATTLE_RECEIVE_ALL_LOAD_DONE : break;
			case SubCmd.BATTLE_RECEIVE_TICK :
				var tickResp_BATTLE_RECEIVE_TICK = battleMsg.Data<TickRecv>();
				if (tickResp_BATTLE_RECEIVE_TICK != null)
				{
					output = tickResp_BATTLE_RECEIVE_TICK;
				}

				break;
			case SubCmd.BATTLE_GET_TICKS :
				var getTicksResp_BATTLE_GET_TICKS = battleMsg.Data<GetTicksResp>();
				if (getTicksResp_BATTLE_GET_TICKS != null)
				{
					output = getTicksResp_BATTLE_GET_TICKS;
				}

				break;
			case SubCmd.BATTLE_PICK_SKILL : break;
			case SubCmd.BATTLE_PUSH_POWER : break;
			case SubCmd.BATTLE_FINISHED : break;
			case SubCmd.BATTLE_RECEIVE_ALL_FINISHED : break;
			case SubCmd.BATTLE_GO_BACK :
				var roomUpdateResp_BATTLE_GO_BACK = battleMsg.Data<RoomUpdateRecv>();
				if (roomUpdateResp_BATTLE_GO_BACK != null)
				{
					output = roomUpdateResp_BATTLE_GO_BACK;
				}

				break;
			case SubCmd.BATTLE_LEAVE : break;
			case SubCmd.BATTLE_RECEIVE_LEAVE :
				var battleInfoResp_BATTLE_RECEIVE_LEAVE = battleMsg.Data<BattleInfoRecv>();
				if (battleInfoResp_BATTLE_RECEIVE_LEAVE != null)
				{
					output = battleInfoResp_BATTLE_RECEIVE_LEAVE;
				}

				break;
			case SubCmd.BATTLE_RECEIVE_DISCONNECT :
				var battleInfoResp_BATTLE_RECEIVE_DISCONNECT = battleMsg.Data<BattleInfoRecv>();
				if (battleInfoResp_BATTLE_RECEIVE_DISCONNECT != null)
				{
					output = battleInfoResp_BATTLE_RECEIVE_DISCONNECT;
				}

				break;
			case SubCmd.BATTLE_RECONNECT :
				var battleInfoResp_BATTLE_RECONNECT = battleMsg.Data<BattleInfoRecv>();
				if (battleInfoResp_BATTLE_RECONNECT != null)
				{
					output = battleInfoResp_BATTLE_RECONNECT;
				}

				break;
			case SubCmd.BATTLE_RECONNECT_DONE : break;
			case SubCmd.BATTLE_RECEIVE_RECONNECT_DONE :
				var battleInfoResp_BATTLE_RECEIVE_RECONNECT_DONE = battleMsg.Data<BattleInfoRecv>();
				if (battleInfoResp_BATTLE_RECEIVE_RECONNECT_DONE != null)
				{
					output = battleInfoResp_BATTLE_RECEIVE_RECONNECT_DONE;
				}

				break;
			case SubCmd.BATTLE_RECEIVE_CONTINUE : break;
			case SubCmd.BATTLE_CONTINUE : break;
			case SubCmd.BATTLE_CONTINUE_DONE : break;
			case SubCmd.BATTLE_RECEIVE_CONTINUE_TIMEOUT : break;
			case SubCmd.BATTLE_PICK_PANEL : break;
			default :
				ReceiveInvalidMsg(battleMsg);
				return null;
		}

		return output;
	}

	#endregion

	/// <summary>
	/// Code 32 is the only error code raised in this class. Other codes come from _client through
	/// the onError path.
	/// </summary>
	private void SendInvalidMsg(Action<int> callbackError = null)
	{
		Debug.Log("Send WTF??? (Current State: " + _battleRealtimeState + ")");
		callbackError?.Invoke(32);
	}

	/// <summary>
	/// The argument must be a BattleMsg, or the cast throws InvalidCastException.
	/// </summary>
	private void ReceiveInvalidMsg(object data)
	{
		var battleMsg = (BattleMsg)data;
		Debug.Log(battleMsg.SubCmd + ";" + battleMsg.Cmd);
		Debug.Log("Server Send WTF??? (Current State: " + _battleRealtimeState + ";Cmd: " + battleMsg.Cmd +
		          ";SubCmd: " + battleMsg.SubCmd + ")");
	}

	/// <summary>
	/// Registers by SubCmd cast to short, and RemoveNotifyId must use the same key. A message is
	/// decoded only when its Cmd is ROOM or BATTLE.
	/// </summary>
	public void OnNotify(SubCmd subCmd, Action<object> callback)
	{
		_client.OnNotify((short)subCmd, data =>
		{
			var byteBuffer = new ByteBuffer(data);
			var battleMsg = BattleMsg.GetRootAsBattleMsg(byteBuffer);
			switch (battleMsg.Cmd)
			{
				// CLOSE, and any Cmd not listed, produces no callback at all.
				case Cmd.CLOSE : break;
				case Cmd.ROOM :
					callback?.Invoke(_processReceiveOrResponse(battleMsg));
					break;
				case Cmd.BATTLE :
					callback?.Invoke(_processReceiveOrResponse(battleMsg));
					break;
			}
		});
	}

	public void RemoveNotifyId(SubCmd subCmd)
	{
		_client.RemoveOnNotify((short)subCmd);
	}

	public void OnMinimize()
	{
		_client.OnMinimize();
	}

	public void OnResume()
	{
		_client.OnResume();
	}

	/// <summary>
	/// The returned id is the only handle for RemoveOnConnected. The Once variant returns nothing,
	/// so it cannot be removed by id.
	/// </summary>
	public int OnConnected(Action action)
	{
		return _client.OnConnected(action);
	}

	public void OnConnectedOnce(Action action)
	{
		_client.OnConnectedOnce(action);
	}

	public void RemoveOnConnected(int id)
	{
		_client.RemoveOnConnected(id);
	}

	/// <summary>
	/// In this class "close" maps to the client's disconnect hooks, and the returned id is passed
	/// to RemoveOnClose.
	/// </summary>
	public int OnClose(Action action)
	{
		return _client.OnDisconnect(action);
	}

	public void OnCloseOnce(Action action)
	{
		_client.OnDisconnectOnce(action);
	}

	public void RemoveOnClose(int id)
	{
		_client.RemoveOnDisconnect(id);
	}

	public void Block()
	{
		_client.Block();
	}
}
