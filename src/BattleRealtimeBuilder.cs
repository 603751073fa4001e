/*
 * Encodes each outgoing realtime room and battle request as a finished FlatBuffers BattleMsg byte
 * array. Every public method creates its own builder. It writes any strings, vectors and nested
 * tables first, then the request's payload table, then the BattleMsg envelope. The envelope
 * carries the need-ack flag, message type, command, sub-command, message id, an optional room id,
 * and an optional union payload with its type tag. The method then finishes the buffer and copies
 * the bytes out through GetByteDataFromFlatBufferBuilder. The class has no fields, so one call
 * does not affect another except through GetMsgId.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.multi;
using Google.FlatBuffers;

/// <summary>
/// Stateless collection of encoders; every method returns a new array and keeps nothing.
/// </summary>
public static class BattleRealtimeBuilder {

	/// <summary>
	/// Copies only the finished message out of the builder's backing array. FlatBuffers writes from
	/// the end of the buffer toward the front, so the message fills the tail: it starts at
	/// DataBuffer.Position and is Offset bytes long. For example, with a 128-byte backing array and
	/// a 40-byte message, Position is 88 and bytes 88 to 127 are returned. Call it only after the
	/// Finish step, or the root offset is missing from the copied bytes.
	/// </summary>
	static byte[] GetByteDataFromFlatBufferBuilder (FlatBufferBuilder fbb) {
		byte[] returns = null;
		// ToFullArray exposes the whole backing array, including unused space at the front, so the
		// stream is opened over just the written window and ToArray copies that window into a new
		// array.
		using (var ms = new MemoryStream(fbb.DataBuffer.ToFullArray(), fbb.DataBuffer.Position, fbb.Offset)) {
			returns = ms.ToArray();
		}
		return returns;
	}
	/// <summary>
	/// Smallest message in the class: envelope only, with no sub-command, no room id and no
	/// payload, and need-ack cleared.
	/// </summary>
	public static byte[] GetDataForPing()
	{
		// One byte is only the starting capacity. The builder grows its buffer as the message is
		// written, so the size does not limit the message length.
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.PING;
		// Start, the Add calls and End must run as one uninterrupted sequence. The builder cannot
		// create another object while a table is open, which is why the other methods build every
		// child object before this point.
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddMsgId(builder,msgId);
		// EndBattleMsg closes the table and returns its offset. FinishBattleMsgBuffer records that
		// offset as the buffer's root so a reader can locate the message.
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	
	/// <summary>
	/// Every caller uses the default id of 0, which is passed unchanged to RealtimeHelper.GenMsgId.
	/// The result is stored in the envelope's MsgId field.
	/// </summary>
	static int GetMsgId(int id = 0) {
		return RealtimeHelper.GenMsgId(id);
	}
	
	// Close connect message
	public static byte[] GetDataForCloseConnect() {
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		
		int msgId = GetMsgId ();
		MsgType msgType = MsgType.REQ;
		// Same envelope-only layout as the ping message; only the command differs.
		Cmd cmd = Cmd.CLOSE;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddMsgId(builder,msgId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	
	/// <summary>
	/// Builds a reply from a message that was already received. Its type, command, sub-command,
	/// message id and room id are copied from that message instead of generating a new id, and no
	/// payload is attached.
	/// </summary>
	public static byte[] GetDataForResponseNotify(object dataCache) {
		
		
		// The explicit cast fails at run time if dataCache holds anything other than a BattleMsg.
		BattleMsg dataResponse = (BattleMsg) dataCache;
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		// Need-ack is always cleared on the reply, whatever value the received message carried.
		bool needAck = false;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,dataResponse.MsgType);
		BattleMsg.AddCmd(builder,dataResponse.Cmd);
		BattleMsg.AddSubCmd(builder,dataResponse.SubCmd);
		BattleMsg.AddMsgId(builder,dataResponse.MsgId);
		BattleMsg.AddRoomId(builder,dataResponse.RoomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	//Search Room
	public static byte[] GetDataForSearchRoom(int page, string name, long eventId) {
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		AnyBattleMsg dataType = AnyBattleMsg.SearchRoomReq;
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_SEARCH;
		
		// Default offset placeholder. It is written into the payload only when a name string is
		// actually created below.
		StringOffset so_name = new StringOffset ();
		// The name string must be created before StartSearchRoomReq because no object may be
		// created while the table is open. A null or empty name creates no string at all.
		if (!string.IsNullOrEmpty (name)) {
			so_name = builder.CreateString (name);
		}
		SearchRoomReq.StartSearchRoomReq (builder);
		SearchRoomReq.AddCurrentPage (builder, page);
		SearchRoomReq.AddMasterEventId (builder, eventId);
		// The same test is repeated, so the Name field is added only when the string exists.
		// Otherwise the field is omitted from the table.
		if (!string.IsNullOrEmpty (name)) {
			SearchRoomReq.AddName (builder, so_name);
		}
		// The payload's offset is kept so it can be placed in the envelope's union after the
		// envelope is started.
		var offsetData = SearchRoomReq.EndSearchRoomReq(builder);
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		// DataType tags the union so a reader knows how to interpret Data, and AddData stores the
		// raw offset through Value. The tag and the offset must describe the same table.
		BattleMsg.AddDataType(builder,dataType);
		BattleMsg.AddData(builder,offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	// create room
	public static byte[] GetDataForCreateRoom(string name, sbyte maxPlayer, BattleMultiDifficultType difficult, 
	                                          string deck, long masterEventId, PlayerFilterType playerFilterType,
	                                          string passCode, sbyte slotIndex, long userId, string nickName, 
	                                          short levelPlayer, long avatarId, SameHeroType sameTypeRequire,
	                                          string message)
	{
		// Create request: a Player table for the creator, nested inside a CreateRoomReq payload.
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		AnyBattleMsg dataType = AnyBattleMsg.CreateRoomReq;
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_CREATE;
		
		// All five strings are created before any table is opened. Each is later attached to
		// Player or CreateRoomReq by its offset.
		StringOffset so_deck = builder.CreateString(deck);
		StringOffset name_room = builder.CreateString(name);
		StringOffset name_player = builder.CreateString(nickName);
		StringOffset so_passCode = builder.CreateString (passCode);
		StringOffset so_message = builder.CreateString (message);		
		
		//init player
		Player.StartPlayer(builder);
		// Player is finished before CreateRoomReq is started because the room request refers to it
		// only by the offset returned from EndPlayer.
		Player.AddLevel(builder,levelPlayer);
		Player.AddDeck(builder,so_deck);
		Player.AddUserId(builder,userId);
		Player.AddName(builder,name_player);
		Player.AddAvatarId(builder,avatarId);
		var playerOffset = Player.EndPlayer(builder);
		
		CreateRoomReq.StartCreateRoomReq (builder);
		CreateRoomReq.AddName (builder, name_room);
		CreateRoomReq.AddMaxPlayer(builder, maxPlayer);
		// Links the finished Player table into the room request.
		CreateRoomReq.AddPlayer(builder,playerOffset);
		CreateRoomReq.AddMasterEventId(builder, masterEventId);
		CreateRoomReq.AddPlayerFilterType(builder, playerFilterType);
		CreateRoomReq.AddDifficult(builder, difficult);
		CreateRoomReq.AddSameTypeRequire(builder, sameTypeRequire);
		CreateRoomReq.AddPassCode(builder, so_passCode);
		CreateRoomReq.AddSlotIndex(builder, slotIndex);
		CreateRoomReq.AddMessage(builder, so_message);
		
		// Closes the payload; nothing else may be created between here and the envelope's Start
		// call.
		var offsetData = CreateRoomReq.EndCreateRoomReq (builder);
		
		BattleMsg.StartBattleMsg(builder);
		// Need-ack is false here, while edit and join set it to true.
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddDataType(builder,dataType);
		BattleMsg.AddData(builder,offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	// edit room
	public static byte[] GetDataForEditRoom(long roomId, string name, long masterEventId, PlayerFilterType playerFilterType,
	                                        BattleMultiDifficultType difficult, string passCode, SameHeroType sameTypeRequire,
	                                        string message)
	{
		// Edit request: room settings go in an EditRoomReq payload, and the room being edited is
		// named in the envelope.
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		// This request is marked as needing acknowledgement.
		bool needAck = true;
		int msgId = GetMsgId ();
		
		AnyBattleMsg dataType = AnyBattleMsg.EditRoomReq;
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_EDIT;
		
		StringOffset name_room = builder.CreateString(name);
		StringOffset so_passCode = builder.CreateString (passCode);
		StringOffset so_message = builder.CreateString (message);
		
		EditRoomReq.StartEditRoomReq (builder);
		EditRoomReq.AddName (builder, name_room);
		EditRoomReq.AddMasterEventId(builder, masterEventId);
		EditRoomReq.AddPlayerFilterType(builder, playerFilterType);
		EditRoomReq.AddDifficult(builder, difficult);
		EditRoomReq.AddPassCode(builder, so_passCode);
		EditRoomReq.AddSameTypeRequire(builder, sameTypeRequire);
		EditRoomReq.AddMessage(builder, so_message);
		
		var offsetData = EditRoomReq.EndEditRoomReq (builder);
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		// The target room id is written on the envelope, not inside the EditRoomReq payload.
		BattleMsg.AddRoomId (builder, roomId);
		BattleMsg.AddDataType(builder,dataType);
		BattleMsg.AddData(builder,offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Join request: the joining player is encoded with the same Player layout as in the create
	/// request, plus a pass code and a slot index.
	/// </summary>
	public static byte[] GetDataForJoinRoom(long roomId, string passCode, string deck, sbyte slotIndex,
	                                        long userId, string nickName, short levelPlayer, long avatarId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		AnyBattleMsg dataType = AnyBattleMsg.JoinRoomReq;
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_JOIN;
		
		// The strings are created before Player and JoinRoomReq are opened, for the same nesting
		// reason as in create.
		StringOffset so_deck = builder.CreateString(deck);
		StringOffset name_player = builder.CreateString(nickName);
		StringOffset so_passCode = builder.CreateString (passCode);
		
		//init player
		Player.StartPlayer(builder);
		Player.AddLevel(builder,levelPlayer);
		Player.AddDeck(builder,so_deck);
		Player.AddUserId(builder,userId);
		Player.AddName(builder,name_player);
		Player.AddAvatarId(builder,avatarId);
		var playerOffset = Player.EndPlayer(builder);
		
		JoinRoomReq.StartJoinRoomReq (builder);
		// The finished Player table is linked by its offset.
		JoinRoomReq.AddPlayer (builder, playerOffset);
		JoinRoomReq.AddPassCode (builder, so_passCode);
		JoinRoomReq.AddSlotIndex(builder, slotIndex);
		
		var offsetData = JoinRoomReq.EndJoinRoomReq (builder);
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		// The room being joined is identified only by the envelope's room id.
		BattleMsg.AddRoomId(builder, roomId);
		BattleMsg.AddDataType(builder,dataType);
		BattleMsg.AddData(builder,offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Kick request: the room is named in the envelope, and the user to remove is named in the
	/// KickPlayerReq payload.
	/// </summary>
	public static byte[] GetDataForKick(long roomId, long userId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		AnyBattleMsg dataType = AnyBattleMsg.KickPlayerReq;
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_KICK;
		
		KickPlayerReq.StartKickPlayerReq (builder);
		// This userId is the target of the kick, not the sender.
		KickPlayerReq.AddUserId (builder, userId);
		
		var offsetData = KickPlayerReq.EndKickPlayerReq (builder);
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		BattleMsg.AddDataType(builder,dataType);
		BattleMsg.AddData(builder,offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	
	/// <summary>
	/// Leave request: envelope plus room id. DataType and Data are left unset because there is no
	/// payload.
	/// </summary>
	public static byte[] GetDataForLeaveRoom(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_LEAVE;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Ready request: same layout as leave, with ROOM_READY as the sub-command.
	/// </summary>
	public static byte[] GetDataForReady(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_READY;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	
	/// <summary>
	/// Counterpart of the ready request; only the sub-command differs.
	/// </summary>
	public static byte[] GetDataForUnReady(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_UNREADY;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Room lookup by id, sent with need-ack cleared, unlike the other room requests that take a
	/// room id.
	/// </summary>
	public static byte[] GetDataForGetRoomInfo(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.ROOM;
		SubCmd subCmd = SubCmd.ROOM_GET;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// First of the BATTLE-command messages. It has no payload and carries only the room id.
	/// </summary>
	public static byte[] GetDataForLoadBattleDone(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_LOAD_DONE;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Requests specific ticks. The int list is written as a vector inside a GetTicksReq payload.
	/// </summary>
	public static byte[] GetDataForGetTicks(long roomId, List<int> ticks)
	{
		
		
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_GET_TICKS;
		AnyBattleMsg dataType = AnyBattleMsg.GetTicksReq;
		
		// The vector has to be started and closed before the payload table is opened. Its declared
		// length is ticks.Count and must match the number of AddInt calls. A null list throws
		// here; an empty list produces a zero-length vector.
		GetTicksReq.StartTickVector (builder, ticks.Count);
		foreach (int id in ticks) {
			builder.AddInt (id);
		}
		// EndVector returns the vector's offset, which the next table stores in its Tick field.
		var offsetEffect = builder.EndVector();
		
		GetTicksReq.StartGetTicksReq(builder);
		GetTicksReq.AddTick(builder,offsetEffect);
		
		var offsetData = GetTicksReq.EndGetTicksReq (builder);
		
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		// The union tag is set to GetTicksReq to match the payload built above.
		BattleMsg.AddDataType (builder, dataType);
		BattleMsg.AddData (builder, offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Skill pick request: the hero index and skill index are packed into a Skill object and placed
	/// in a PickSkillReq payload.
	/// </summary>
	public static byte[] GetDataForPickSkill(long roomId, sbyte heroIndex, sbyte skillIndex)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		AnyBattleMsg dataType = AnyBattleMsg.PickSkillReq;
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_PICK_SKILL;
		
		// The Skill object is created before PickSkillReq is started and is attached afterwards by
		// its offset.
		var skillOffset = Skill.CreateSkill (builder, heroIndex, skillIndex);
		PickSkillReq.StartPickSkillReq (builder);
		PickSkillReq.AddSkill (builder, skillOffset);
		var offsetData = PickSkillReq.EndPickSkillReq (builder);
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		BattleMsg.AddDataType (builder, dataType);
		BattleMsg.AddData (builder, offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	
	/// <summary>
	/// Envelope-only battle request with the room id; no payload.
	/// </summary>
	public static byte[] GetDataForPushPower(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_PUSH_POWER;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	
	/// <summary>
	/// Panel pick request: the caster index and target index go into the payload, which is tagged
	/// as PickPanelReq in the envelope.
	/// </summary>
	public static byte[] GetDataForPickPanel(long roomId, sbyte casterIndex, sbyte targetIndex)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		AnyBattleMsg dataType = AnyBattleMsg.PickPanelReq;
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_PICK_PANEL;

		PickPanelReq.StartPickPanelReq (builder);
		PickPanelReq.AddCasterIndex (builder, casterIndex);
		PickPanelReq.AddTargetIndex (builder, targetIndex);
		var offsetData = PickSkillReq.EndPickSkillReq (builder);
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		BattleMsg.AddDataType (builder, dataType);
		BattleMsg.AddData (builder, offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Reports the battle result in a FinishBattleReq payload, with need-ack set.
	/// </summary>
	public static byte[] GetDataForFinish(long roomId, sbyte battleState) {
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		AnyBattleMsg dataType = AnyBattleMsg.FinishBattleReq;
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_FINISHED;

		FinishBattleReq.StartFinishBattleReq (builder);
		// The sbyte is cast to BattleResultType without a range check. For example, 1 becomes
		// whichever member has value 1, and a value outside the enum is still written as that raw
		// number.
		FinishBattleReq.AddResult (builder, (BattleResultType)battleState);
		var offsetData = FinishBattleReq.EndFinishBattleReq (builder);
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		BattleMsg.AddDataType (builder, dataType);
		BattleMsg.AddData (builder, offsetData.Value);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	
	/// <summary>
	/// Continue request: the envelope and room id only, with need-ack set.
	/// </summary>
	public static byte[] GetDataForContinueBattle(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_CONTINUE;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Follow-up to the continue request, with the same layout and the BATTLE_CONTINUE_DONE
	/// sub-command.
	/// </summary>
	public static byte[] GetDataForBattleContinueDone(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_CONTINUE_DONE;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Battle leave request: the envelope and room id with need-ack set. Unlike the room leave
	/// request, it uses the BATTLE command.
	/// </summary>
	public static byte[] GetDataForLeaveBattle(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_LEAVE;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	/// <summary>
	/// Reconnect request with need-ack cleared, while its completion message below sets it.
	/// </summary>
	public static byte[] GetDataForReconnect(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_RECONNECT;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	
	
	/// <summary>
	/// Completion message sent after reconnecting. The layout is the same as the reconnect request,
	/// but need-ack is true.
	/// </summary>
	public static byte[] GetDataForReconnectComplete(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = true;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_RECONNECT_DONE;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	
	#region GO_BACK	
	/// <summary>
	/// Go-back request: the envelope and room id only, with need-ack cleared.
	/// </summary>
	public static byte[] GetDataForGoBack(long roomId)
	{
		FlatBufferBuilder builder = new FlatBufferBuilder(1);
		
		bool needAck = false;
		int msgId = GetMsgId ();
		
		MsgType msgType = MsgType.REQ;
		Cmd cmd = Cmd.BATTLE;
		SubCmd subCmd = SubCmd.BATTLE_GO_BACK;
		
		BattleMsg.StartBattleMsg(builder);
		BattleMsg.AddNeedAck(builder,needAck);
		BattleMsg.AddMsgType(builder,msgType);
		BattleMsg.AddCmd(builder,cmd);
		BattleMsg.AddSubCmd(builder,subCmd);
		BattleMsg.AddMsgId(builder,msgId);
		BattleMsg.AddRoomId(builder, roomId);
		var offset = BattleMsg.EndBattleMsg(builder);
		BattleMsg.FinishBattleMsgBuffer(builder, offset);
		
		return GetByteDataFromFlatBufferBuilder(builder);
	}
	#endregion
}
