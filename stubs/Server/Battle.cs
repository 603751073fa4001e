// Stand-in of the game server: the realtime battle socket (/realtime/battle), on the game's own
// FlatBuffers tables (src/com). It keeps the rooms of the players connected to it and relays between
// them what the client sends and expects: the room list (by event, by a part of the name, in pages of
// five), create, join, get, edit, leave, kick, ready and unready, each change of the room sent to its
// players (a join to the others); when every slot of a full room is ready, ROOM_GO to all. In a started room it sends
// each loaded player's LOAD_DONE to the others and ALL_LOAD_DONE once all have loaded, then a tick
// every 0.1 s carrying the skill, panel and power picks it was sent since the last (none while a player is
// disconnected or reconnecting); it answers
// GET_TICKS and RECONNECT from the ticks it sent, sends ALL_FINISHED once every player still there has
// finished, LEAVE and DISCONNECT notices of a player who leaves or whose socket closes, and takes a
// player back to the room with GO_BACK. It computes no fight: each client's own battle code does.
// A room has one slot per panel slot of its event (MasterBattleMultiEvent.Slots of the master data).
// Rooms of players not connected here may be listed in the data file realtime/rooms.json
// ({"rooms": [{"name", "eventId", "passCode", "owner": {"userId", "name", "level", "avatarId", "deck"}}]}).
using System.Net.WebSockets;
using System.Text.Json.Nodes;
using com.lanbeto.aya2.flatbuffers.multi;
using Google.FlatBuffers;

namespace GameServer;

public sealed class Battle
{
    private const int PageSize = 5;
    private const int TickMilliseconds = 100;

    private sealed class Connection(WebSocket socket, long userId)
    {
        public readonly WebSocket Socket = socket;
        public readonly long UserId = userId;
        public readonly SemaphoreSlim Sending = new(1, 1);
    }

    private sealed class Member
    {
        public long UserId;
        public string Name, Deck;
        public short Level;
        public long AvatarId;
        public PlayerState State;
        public Connection Connection;
    }

    private sealed class Room
    {
        public long Id, OwnerId, EventId;
        public string Name, PassCode, Message;
        public sbyte MaxPlayer;
        public PlayerFilterType Filter;
        public BattleMultiDifficultType Difficult;
        public SameHeroType SameType;
        public int Seed;
        public RoomState State;
        public Member[] Slots;
        public readonly List<byte[]> Ticks = new();
        public readonly List<(sbyte hero, sbyte skill)> Skills = new();
        public readonly List<(sbyte caster, sbyte target)> Panels = new();
        public short Power;
        public CancellationTokenSource Ticking;

        public IEnumerable<Member> Members => Slots.Where(m => m != null);
    }

    private readonly Answers _answers;
    private readonly CancellationToken _stopping;
    private readonly object _lock = new();
    private readonly List<Room> _rooms = new();
    private readonly Random _random = new();
    private long _nextRoomId = 1;
    private int _nextNotifyId;

    public Battle(Answers answers, CancellationToken stopping)
    {
        _answers = answers;
        _stopping = stopping;
        foreach (var row in answers.Body("realtime/rooms")["rooms"] as JsonArray ?? new JsonArray())
        {
            var owner = row["owner"] as JsonObject ?? new JsonObject();
            var member = new Member
            {
                UserId = (long?)owner["userId"] ?? 0, Name = (string)owner["name"] ?? "", Level = (short?)owner["level"] ?? 1,
                AvatarId = (long?)owner["avatarId"] ?? 0, Deck = (string)owner["deck"] ?? "{}", State = PlayerState.UNREADY
            };
            var room = NewRoom((string)row["name"] ?? "", (long?)row["eventId"] ?? 0, (string)row["passCode"] ?? "", "", 4);
            room.OwnerId = member.UserId;
            room.Slots[0] = member;
            _rooms.Add(room);
        }
    }

    public async Task Serve(HttpContext ctx)
    {
        if (!ctx.WebSockets.IsWebSocketRequest)
        {
            ctx.Response.StatusCode = 400;
            return;
        }
        using var socket = await ctx.WebSockets.AcceptWebSocketAsync();
        var connection = new Connection(socket, _answers.Users.ByToken(ctx.Request.Query["token"])?.UserId ?? 0);
        Console.WriteLine($"Server: realtime {ctx.Request.Path} opened");
        var buffer = new byte[64 * 1024];
        try
        {
            while (socket.State == WebSocketState.Open)
            {
                using var message = new MemoryStream();
                WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(buffer, _stopping);
                    message.Write(buffer, 0, result.Count);
                } while (!result.EndOfMessage);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, _stopping);
                    break;
                }
                List<(Connection, byte[])> sends;
                lock (_lock) sends = Take(connection, message.ToArray());
                await Send(sends);
            }
        }
        catch (Exception e) when (e is WebSocketException or OperationCanceledException)
        {
        }
        List<(Connection, byte[])> notices;
        lock (_lock) notices = Closed(connection);
        await Send(notices);
        Console.WriteLine($"Server: realtime {ctx.Request.Path} closed");
    }

    private static async Task Send(List<(Connection to, byte[] data)> sends)
    {
        foreach (var (to, data) in sends)
        {
            await to.Sending.WaitAsync();
            try
            {
                if (to.Socket.State == WebSocketState.Open) await to.Socket.SendAsync(data, WebSocketMessageType.Binary, true, CancellationToken.None);
            }
            catch (WebSocketException)
            {
            }
            finally
            {
                to.Sending.Release();
            }
        }
    }

    // ---- requests ----

    /// <summary>The answer to one message and the notices it makes, each with the connection it goes to.</summary>
    private List<(Connection, byte[])> Take(Connection from, byte[] data)
    {
        var sends = new List<(Connection, byte[])>();
        var msg = BattleMsg.GetRootAsBattleMsg(new ByteBuffer(data));
        if (msg.MsgType != MsgType.REQ) return sends;
        if (msg.Cmd == Cmd.PING)
        {
            sends.Add((from, Message(MsgType.RESP, Cmd.PING, msg.SubCmd, msg.MsgId, ErrorCode.NONE, 0, null)));
            return sends;
        }
        if (msg.Cmd != Cmd.ROOM && msg.Cmd != Cmd.BATTLE) return sends;

        var room = _rooms.FirstOrDefault(r => r.Id == msg.RoomId);
        var error = ErrorCode.NONE;
        // A player is in one room at a time: one who creates or joins another leaves the one it was in
        // (a finished battle's room, which the client leaves for the lobby without a message).
        if (msg.SubCmd == SubCmd.ROOM_CREATE || msg.SubCmd == SubCmd.ROOM_JOIN)
            foreach (var old in _rooms.Where(r => r != room && Of(r, from) != null).ToList())
                Leave(sends, old, Of(old, from));
        Func<FlatBufferBuilder, (AnyBattleMsg, int)> body = null;
        switch (msg.SubCmd)
        {
            case SubCmd.ROOM_SEARCH:
                var search = msg.Data<SearchRoomReq>().Value;
                var found = _rooms.Where(r => r.State == RoomState.WAITING && (search.MasterEventId == 0 || r.EventId == search.MasterEventId)
                                              && (string.IsNullOrEmpty(search.Name) || r.Name.Contains(search.Name, StringComparison.OrdinalIgnoreCase))).ToList();
                var page = found.Skip((search.CurrentPage - 1) * PageSize).Take(PageSize).ToList();
                var pages = (found.Count + PageSize - 1) / PageSize;
                body = b =>
                {
                    var rooms = page.Select(r => RoomTable(b, r)).ToArray();
                    return (AnyBattleMsg.SearchRoomResp, SearchRoomResp.CreateSearchRoomResp(b, SearchRoomResp.CreateRoomsVector(b, rooms), pages).Value);
                };
                break;
            case SubCmd.ROOM_CREATE:
                var create = msg.Data<CreateRoomReq>().Value;
                room = NewRoom(create.Name ?? "", create.MasterEventId, create.PassCode ?? "", create.Message ?? "", create.MaxPlayer);
                room.Filter = create.PlayerFilterType;
                room.Difficult = create.Difficult;
                room.SameType = create.SameTypeRequire;
                var host = NewMember(create.Player.Value, from);
                room.OwnerId = host.UserId;
                room.Slots[Math.Clamp(create.SlotIndex, 0, room.Slots.Length - 1)] = host;
                _rooms.Add(room);
                body = b => RoomUpdate(b, room);
                break;
            case SubCmd.ROOM_JOIN:
                var join = msg.Data<JoinRoomReq>().Value;
                if (room == null) error = ErrorCode.ROOM_NOT_EXIST;
                else if (!string.IsNullOrEmpty(room.PassCode) && room.PassCode != join.PassCode) error = ErrorCode.ROOM_JOIN_WRONG_PASSCODE;
                else if (join.SlotIndex < 0 || join.SlotIndex >= room.Slots.Length) error = ErrorCode.ROOM_INVALID_SLOT_INDEX;
                else if (room.Slots[join.SlotIndex] != null || room.State != RoomState.WAITING) error = ErrorCode.ROOM_FULL;
                else
                {
                    room.Slots[join.SlotIndex] = NewMember(join.Player.Value, from);
                    body = b => RoomUpdate(b, room);
                    Notify(sends, room, from, Cmd.ROOM, SubCmd.ROOM_RECEIVE_UPDATE, b => RoomUpdate(b, room));
                }
                break;
            case SubCmd.ROOM_GET:
                if (room == null) error = ErrorCode.ROOM_NOT_EXIST;
                else body = b => RoomUpdate(b, room);
                break;
            case SubCmd.ROOM_EDIT:
                var edit = msg.Data<EditRoomReq>().Value;
                if (room == null) error = ErrorCode.ROOM_NOT_EXIST;
                else if (Of(room, from)?.UserId != room.OwnerId) error = ErrorCode.ROOM_EDIT_INVALID;
                else
                {
                    room.Name = edit.Name ?? "";
                    room.PassCode = edit.PassCode ?? "";
                    room.Message = edit.Message ?? "";
                    room.Filter = edit.PlayerFilterType;
                    room.Difficult = edit.Difficult;
                    room.SameType = edit.SameTypeRequire;
                    body = b => RoomUpdate(b, room);
                    Notify(sends, room, null, Cmd.ROOM, SubCmd.ROOM_RECEIVE_UPDATE, b => RoomUpdate(b, room));
                }
                break;
            case SubCmd.ROOM_LEAVE:
                if (room == null || Of(room, from) == null) error = ErrorCode.ROOM_PLAYER_NOT_EXIST;
                else Leave(sends, room, Of(room, from));
                break;
            case SubCmd.ROOM_KICK:
                var kicked = room?.Members.FirstOrDefault(m => m.UserId == msg.Data<KickPlayerReq>().Value.UserId);
                if (room == null || kicked == null || Of(room, from)?.UserId != room.OwnerId) error = ErrorCode.ROOM_KICK_INVALID;
                else
                {
                    if (kicked.Connection != null)
                        sends.Add((kicked.Connection, Message(MsgType.NOTIFY, Cmd.ROOM, SubCmd.ROOM_RECEIVE_KICK, ++_nextNotifyId, ErrorCode.NONE, room.Id, null)));
                    Leave(sends, room, kicked);
                }
                break;
            case SubCmd.ROOM_READY:
            case SubCmd.ROOM_UNREADY:
                var member = room == null ? null : Of(room, from);
                if (member == null) error = ErrorCode.ROOM_PLAYER_NOT_EXIST;
                else
                {
                    member.State = msg.SubCmd == SubCmd.ROOM_READY ? PlayerState.READY : PlayerState.UNREADY;
                    body = b => RoomUpdate(b, room);
                    Notify(sends, room, null, Cmd.ROOM, SubCmd.ROOM_RECEIVE_UPDATE, b => RoomUpdate(b, room));
                    if (room.Slots.All(m => m != null && m.State == PlayerState.READY))
                    {
                        room.State = RoomState.LOADING;
                        room.Seed = _random.Next(1, int.MaxValue);
                        room.Ticks.Clear();
                        Console.WriteLine($"Server: room {room.Id} goes to battle");
                        Notify(sends, room, null, Cmd.ROOM, SubCmd.ROOM_GO, null);
                    }
                }
                break;
            case SubCmd.BATTLE_LOAD_DONE:
                member = room == null ? null : Of(room, from);
                if (member == null) error = ErrorCode.BATTLE_NOT_EXIST;
                else
                {
                    member.State = PlayerState.LOAD_DONE;
                    Notify(sends, room, from, Cmd.BATTLE, SubCmd.BATTLE_RECEIVE_LOAD_DONE, b => BattleInfo(b, room, false));
                    if (room.State == RoomState.LOADING && room.Members.All(m => m.State != PlayerState.READY))
                    {
                        room.State = RoomState.PLAYING;
                        foreach (var m in room.Members.Where(m => m.State == PlayerState.LOAD_DONE)) m.State = PlayerState.PLAYING;
                        Notify(sends, room, null, Cmd.BATTLE, SubCmd.BATTLE_RECEIVE_ALL_LOAD_DONE, b => BattleInfo(b, room, false));
                        StartTicks(room);
                    }
                }
                break;
            case SubCmd.BATTLE_PICK_SKILL:
                var skill = msg.Data<PickSkillReq>()?.Skill;
                if (room == null || skill == null) error = ErrorCode.BATTLE_PICK_SKILL_INVALID;
                else room.Skills.Add((skill.Value.HeroIndex, skill.Value.SkillIndex));
                break;
            case SubCmd.BATTLE_PICK_PANEL:
                var panel = msg.Data<PickPanelReq>();
                if (room == null || panel == null) error = ErrorCode.BATTLE_NOT_EXIST;
                else room.Panels.Add((panel.Value.CasterIndex, panel.Value.TargetIndex));
                break;
            case SubCmd.BATTLE_PUSH_POWER:
                if (room == null) error = ErrorCode.BATTLE_NOT_EXIST;
                else room.Power++;
                break;
            case SubCmd.BATTLE_GET_TICKS:
                var asked = msg.Data<GetTicksReq>().Value;
                if (room == null) error = ErrorCode.BATTLE_NOT_EXIST;
                else
                {
                    var ticks = Enumerable.Range(0, asked.TickLength).Select(asked.Tick).Where(t => t >= 1 && t <= room.Ticks.Count).ToList();
                    body = b => (AnyBattleMsg.GetTicksResp, GetTicksResp.CreateGetTicksResp(b, GetTicksResp.CreateTicksVector(b, ticks.Select(t => Tick(b, room.Ticks[t - 1])).ToArray())).Value);
                }
                break;
            case SubCmd.BATTLE_FINISHED:
                member = room == null ? null : Of(room, from);
                if (member == null) error = ErrorCode.BATTLE_FINISH_INVALID;
                else
                {
                    member.State = PlayerState.FINISHED;
                    AllFinished(sends, room);
                }
                break;
            case SubCmd.BATTLE_GO_BACK:
                member = room == null ? null : Of(room, from);
                if (member == null) error = ErrorCode.BATTLE_NOT_EXIST;
                else
                {
                    member.State = PlayerState.UNREADY;
                    if (room.Members.All(m => m.State == PlayerState.UNREADY)) room.State = RoomState.WAITING;
                    body = b => RoomUpdate(b, room);
                }
                break;
            case SubCmd.BATTLE_LEAVE:
                member = room == null ? null : Of(room, from);
                if (member == null) error = ErrorCode.BATTLE_NOT_EXIST;
                else
                {
                    member.State = PlayerState.LEAVE;
                    Notify(sends, room, from, Cmd.BATTLE, SubCmd.BATTLE_RECEIVE_LEAVE, b => BattleInfo(b, room, false));
                    room.Slots[Array.IndexOf(room.Slots, member)] = null;
                    AllFinished(sends, room);
                    Drop(room);
                }
                break;
            case SubCmd.BATTLE_RECONNECT:
                member = room?.Members.FirstOrDefault(m => m.State == PlayerState.DISCONNECTED && m.UserId == from.UserId);
                if (room == null || room.State != RoomState.PLAYING || member == null) error = ErrorCode.BATTLE_NOT_EXIST;
                else
                {
                    member.Connection = from;
                    member.State = PlayerState.RECONNECTING;
                    body = b => BattleInfo(b, room, true);
                }
                break;
            case SubCmd.BATTLE_RECONNECT_DONE:
                member = room == null ? null : Of(room, from);
                if (member == null) error = ErrorCode.BATTLE_NOT_EXIST;
                else
                {
                    member.State = PlayerState.PLAYING;
                    Notify(sends, room, from, Cmd.BATTLE, SubCmd.BATTLE_RECEIVE_RECONNECT_DONE, b => BattleInfo(b, room, false));
                }
                break;
            case SubCmd.BATTLE_CONTINUE:
            case SubCmd.BATTLE_CONTINUE_DONE:
                if (room == null) error = ErrorCode.BATTLE_CONTINUE_INVALID;
                break;
            default:
                error = ErrorCode.INVALID_MSG;
                break;
        }
        Console.WriteLine($"Server: realtime {msg.SubCmd} -> {error}");
        sends.Insert(0, (from, Message(MsgType.RESP, msg.Cmd, msg.SubCmd, msg.MsgId, error, room?.Id ?? 0, error == ErrorCode.NONE ? body : null)));
        return sends;
    }

    /// <summary>A socket closed: in a battle its player is shown disconnected to the others; in a room, it leaves.</summary>
    private List<(Connection, byte[])> Closed(Connection connection)
    {
        var sends = new List<(Connection, byte[])>();
        foreach (var room in _rooms.ToList())
        {
            var member = Of(room, connection);
            if (member == null) continue;
            if (room.State == RoomState.WAITING)
            {
                Leave(sends, room, member);
                continue;
            }
            member.State = PlayerState.DISCONNECTED;
            member.Connection = null;
            Notify(sends, room, null, Cmd.BATTLE, SubCmd.BATTLE_RECEIVE_DISCONNECT, b => BattleInfo(b, room, false));
            AllFinished(sends, room);
            Drop(room);
        }
        return sends;
    }

    // ---- rooms ----

    private Room NewRoom(string name, long eventId, string passCode, string message, sbyte maxPlayer)
    {
        var slots = EventSlots(eventId);
        return new Room
        {
            Id = _nextRoomId++, Name = name, EventId = eventId, PassCode = passCode, Message = message,
            MaxPlayer = (sbyte)Math.Min(maxPlayer > 0 ? maxPlayer : slots, slots), Slots = new Member[slots], State = RoomState.WAITING
        };
    }

    /// <summary>The number of panel slots of the event in the master data, four where it names none.</summary>
    private int EventSlots(long eventId)
    {
        foreach (var row in _answers.Body("subcmd/SYNC_MASTER_DATA")["masterData"] as JsonArray ?? new JsonArray())
            if ((string)row?["type"] == "MasterBattleMultiEvent" && (long?)row["id"] == eventId && row["data"]?["Slots"] is JsonArray slots && slots.Count > 0)
                return slots.Count;
        return 4;
    }

    private static Member NewMember(Player player, Connection connection) => new()
    {
        UserId = player.UserId, Name = player.Name ?? "", Level = player.Level, AvatarId = player.AvatarId, Deck = player.Deck ?? "",
        State = PlayerState.UNREADY, Connection = connection
    };

    private static Member Of(Room room, Connection connection) => room.Members.FirstOrDefault(m => m.Connection == connection);

    /// <summary>The member goes; the room goes with its last member, else its first member owns it if the owner left.</summary>
    private void Leave(List<(Connection, byte[])> sends, Room room, Member member)
    {
        room.Slots[Array.IndexOf(room.Slots, member)] = null;
        if (!room.Members.Any())
        {
            _rooms.Remove(room);
            return;
        }
        if (member.UserId == room.OwnerId) room.OwnerId = room.Members.First().UserId;
        Notify(sends, room, null, Cmd.ROOM, SubCmd.ROOM_RECEIVE_UPDATE, b => RoomUpdate(b, room));
    }

    /// <summary>A room none of whose players is connected any more is dropped.</summary>
    private void Drop(Room room)
    {
        if (room.Members.Any(m => m.Connection != null)) return;
        room.Ticking?.Cancel();
        _rooms.Remove(room);
    }

    /// <summary>Once every player still in the battle has finished, the ticks stop and ALL_FINISHED goes to each.</summary>
    private void AllFinished(List<(Connection, byte[])> sends, Room room)
    {
        if (room.State != RoomState.PLAYING || room.Members.Any(m => m.State == PlayerState.PLAYING || m.State == PlayerState.RECONNECTING)) return;
        room.State = RoomState.FINISHED;
        room.Ticking?.Cancel();
        Notify(sends, room, null, Cmd.BATTLE, SubCmd.BATTLE_RECEIVE_ALL_FINISHED, null);
    }

    private void StartTicks(Room room)
    {
        var ticking = room.Ticking = new CancellationTokenSource();
        _ = Task.Run(async () =>
        {
            while (!ticking.IsCancellationRequested && !_stopping.IsCancellationRequested)
            {
                await Task.Delay(TickMilliseconds);
                var sends = new List<(Connection, byte[])>();
                lock (_lock)
                {
                    if (ticking.IsCancellationRequested) break;
                    // The battle waits while one of its players is away (disconnected, or catching up after a reconnect).
                    if (room.Members.Any(m => m.State == PlayerState.DISCONNECTED || m.State == PlayerState.RECONNECTING)) continue;
                    var fbb = new FlatBufferBuilder(64);
                    var skills = room.Skills.Select(s => com.lanbeto.aya2.flatbuffers.multi.Skill.CreateSkill(fbb, s.hero, s.skill)).ToArray();
                    var panels = room.Panels.Select(p => PickTarget.CreatePickTarget(fbb, p.caster, p.target)).ToArray();
                    fbb.Finish(TickRecv.CreateTickRecv(fbb, room.Ticks.Count + 1, room.Power,
                        skills.Length > 0 ? TickRecv.CreateSkillsVector(fbb, skills) : default,
                        default, panels.Length > 0 ? TickRecv.CreatePickTargetsVector(fbb, panels) : default).Value);
                    room.Ticks.Add(fbb.SizedByteArray());
                    room.Skills.Clear();
                    room.Panels.Clear();
                    room.Power = 0;
                    var tick = room.Ticks[^1];
                    Notify(sends, room, null, Cmd.BATTLE, SubCmd.BATTLE_RECEIVE_TICK, b => (AnyBattleMsg.TickRecv, Tick(b, tick).Value));
                }
                await Send(sends);
            }
        });
    }

    // ---- messages ----

    /// <summary>A notice to each connected player of the room but one (null: to all).</summary>
    private void Notify(List<(Connection, byte[])> sends, Room room, Connection but, Cmd cmd, SubCmd subCmd, Func<FlatBufferBuilder, (AnyBattleMsg, int)> body)
    {
        foreach (var member in room.Members.Where(m => m.Connection != null && m.Connection != but))
            sends.Add((member.Connection, Message(MsgType.NOTIFY, cmd, subCmd, ++_nextNotifyId, ErrorCode.NONE, room.Id, body)));
    }

    private static byte[] Message(MsgType type, Cmd cmd, SubCmd subCmd, int msgId, ErrorCode error, long roomId, Func<FlatBufferBuilder, (AnyBattleMsg, int)> body)
    {
        var fbb = new FlatBufferBuilder(256);
        var (dataType, data) = body?.Invoke(fbb) ?? (AnyBattleMsg.NONE, 0);
        BattleMsg.FinishBattleMsgBuffer(fbb, BattleMsg.CreateBattleMsg(fbb, false, type, cmd, subCmd, msgId, error, roomId, dataType, data));
        return fbb.SizedByteArray();
    }

    private static (AnyBattleMsg, int) RoomUpdate(FlatBufferBuilder b, Room room) =>
        (AnyBattleMsg.RoomUpdateRecv, RoomUpdateRecv.CreateRoomUpdateRecv(b, RoomTable(b, room)).Value);

    private static Offset<com.lanbeto.aya2.flatbuffers.multi.Room> RoomTable(FlatBufferBuilder b, Room room)
    {
        var slots = Slots(b, room);
        var name = b.CreateString(room.Name);
        var passCode = b.CreateString(room.PassCode);
        var message = b.CreateString(room.Message);
        return com.lanbeto.aya2.flatbuffers.multi.Room.CreateRoom(b, room.Id, room.OwnerId, name, room.MaxPlayer, (sbyte)room.Members.Count(),
            string.IsNullOrEmpty(room.PassCode), room.Filter, room.Difficult, room.SameType, passCode, message, room.Seed,
            com.lanbeto.aya2.flatbuffers.multi.Room.CreateSlotsVector(b, slots));
    }

    private static Offset<Slot>[] Slots(FlatBufferBuilder b, Room room) => room.Slots.Select((m, i) =>
    {
        if (m == null) return Slot.CreateSlot(b, (sbyte)i);
        var player = Player.CreatePlayer(b, m.Level, b.CreateString(m.Deck), m.UserId, b.CreateString(m.Name), m.AvatarId);
        return Slot.CreateSlot(b, (sbyte)i, m.State, PlayerType.USER, player);
    }).ToArray();

    /// <summary>The room's seed and tick with its slots, and (for a reconnect) every tick sent so far.</summary>
    private static (AnyBattleMsg, int) BattleInfo(FlatBufferBuilder b, Room room, bool withTicks)
    {
        var slots = BattleInfoRecv.CreateSlotsVector(b, Slots(b, room));
        var ticks = withTicks ? BattleInfoRecv.CreateTicksVector(b, room.Ticks.Select(t => Tick(b, t)).ToArray()) : default;
        return (AnyBattleMsg.BattleInfoRecv, BattleInfoRecv.CreateBattleInfoRecv(b, room.Seed, room.Ticks.Count, ticks, default, slots).Value);
    }

    /// <summary>A tick kept as its own finished buffer, copied into the message being built.</summary>
    private static Offset<TickRecv> Tick(FlatBufferBuilder b, byte[] kept)
    {
        var tick = TickRecv.GetRootAsTickRecv(new ByteBuffer(kept));
        var skills = Enumerable.Range(0, tick.SkillsLength).Select(i => com.lanbeto.aya2.flatbuffers.multi.Skill.CreateSkill(b, tick.Skills(i).Value.HeroIndex, tick.Skills(i).Value.SkillIndex)).ToArray();
        var panels = Enumerable.Range(0, tick.PickTargetsLength).Select(i => PickTarget.CreatePickTarget(b, tick.PickTargets(i).Value.CasterIndex, tick.PickTargets(i).Value.TargetIndex)).ToArray();
        return TickRecv.CreateTickRecv(b, tick.Tick, tick.Power, skills.Length > 0 ? TickRecv.CreateSkillsVector(b, skills) : default,
            default, panels.Length > 0 ? TickRecv.CreatePickTargetsVector(b, panels) : default);
    }
}
