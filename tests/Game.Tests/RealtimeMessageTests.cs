/*
 * The tests check that realtime messages survive a round trip through FlatBuffers. One builds a
 * create-room request with BattleRealtimeBuilder and reads it back as a BattleMsg, field by field.
 * The other builds an ApiMsg and a BattleMsg by hand and reads both through CommonMsg, using Bytes
 * to cut each finished message out of its builder's buffer.
 */
using System.IO;
using com.lanbeto.aya2.flatbuffers.multi;
using Google.FlatBuffers;
using Xunit;
using Api = com.lanbeto.aya2.flatbuffers.api;
using Common = com.lanbeto.aya2.flatbuffers.common;

namespace Game.Tests
{
    // The realtime clients send FlatBuffers messages built on the game's tables (src/com) and read
    // the replies back through them.
    public class RealtimeMessageTests
    {
        /// <summary>
        /// A FlatBufferBuilder fills its buffer from the end toward the front, so the finished
        /// message runs from DataBuffer.Position to the end and fbb.Offset is its length. The
        /// stream copies exactly those bytes.
        /// </summary>
        static byte[] Bytes(FlatBufferBuilder fbb)
        {
            return new MemoryStream(fbb.DataBuffer.ToFullArray(), fbb.DataBuffer.Position, fbb.Offset).ToArray();
        }

        [Fact]
        public void CreateRoomRequestReadsBackWithItsRoomAndPlayer()
        {
            // Ids such as 3000000005 are above int.MaxValue (2147483647), so reading them back
            // unchanged shows these fields are 64-bit.
            byte[] bytes = BattleRealtimeBuilder.GetDataForCreateRoom("room", 4, BattleMultiDifficultType.THREE, "{\"deck\":1}",
                3000000005L, PlayerFilterType.FRIEND, "1234", 2, 9000000001L, "nick", 42, 77, SameHeroType.TWO, "hello");

            // As BattleRealtimeClient.SendInit reads it before sending.
            var msg = BattleMsg.GetRootAsBattleMsg(new ByteBuffer(bytes));
            Assert.Equal(Cmd.ROOM, msg.Cmd);
            Assert.Equal(SubCmd.ROOM_CREATE, msg.SubCmd);
            // The builder stamps a message id itself, so only a nonzero id is required.
            Assert.NotEqual(0, msg.MsgId);
            Assert.Equal(AnyBattleMsg.CreateRoomReq, msg.DataType);
            var req = msg.Data<CreateRoomReq>().Value;
            Assert.Equal("room", req.Name);
            Assert.Equal(4, req.MaxPlayer);
            Assert.Equal(3000000005L, req.MasterEventId);
            Assert.Equal(PlayerFilterType.FRIEND, req.PlayerFilterType);
            Assert.Equal(BattleMultiDifficultType.THREE, req.Difficult);
            Assert.Equal(SameHeroType.TWO, req.SameTypeRequire);
            Assert.Equal("1234", req.PassCode);
            Assert.Equal(2, req.SlotIndex);
            Assert.Equal("hello", req.Message);
            var player = req.Player.Value;
            Assert.Equal(42, player.Level);
            Assert.Equal("{\"deck\":1}", player.Deck);
            Assert.Equal(9000000001L, player.UserId);
            Assert.Equal("nick", player.Name);
            Assert.Equal(77, player.AvatarId);
        }

        // ConnectionManager routes every reply and notice of both sockets by reading it as a
        // CommonMsg, so ApiMsg and BattleMsg keep the header fields in CommonMsg's slots.
        [Fact]
        public void ApiAndBattleHeadersReadThroughCommonMsg()
        {
            // As ApiRealtimeClient.Request, with the error a server reply carries.
            var fbb = new FlatBufferBuilder(1);
            // The request table and its string are built before StartApiMsg, because FlatBuffers
            // cannot create other objects while a table is open.
            var apiReq = Api.ApiReq.CreateApiReq(fbb, fbb.CreateString("{\"a\":1}"));
            Api.ApiMsg.StartApiMsg(fbb);
            Api.ApiMsg.AddNeedAck(fbb, true);
            Api.ApiMsg.AddMsgType(fbb, Api.MsgType.RESP);
            Api.ApiMsg.AddCmd(fbb, Api.Cmd.API);
            Api.ApiMsg.AddSubCmd(fbb, Api.SubCmd.USER_LOGIN);
            // A negative id checks that the sign of MsgId survives the shared slot.
            Api.ApiMsg.AddMsgId(fbb, -7);
            Api.ApiMsg.AddError(fbb, Api.ErrorCode.SOCKET_TOKEN_TIME_OUT);
            Api.ApiMsg.AddDataType(fbb, Api.AnyApiMsg.ApiReq);
            Api.ApiMsg.AddData(fbb, apiReq.Value);
            Api.ApiMsg.FinishApiMsgBuffer(fbb, Api.ApiMsg.EndApiMsg(fbb));
            var api = Common.CommonMsg.GetRootAsCommonMsg(new ByteBuffer(Bytes(fbb)));
            Assert.True(api.NeedAck);
            Assert.Equal(Common.MsgType.RESP, api.MsgType);
            Assert.Equal(Common.Cmd.API, api.Cmd);
            // The api and common SubCmd enums are different types, so they are compared by their
            // short values.
            Assert.Equal((short)Api.SubCmd.USER_LOGIN, (short)api.SubCmd);
            Assert.Equal(-7, api.MsgId);
            Assert.Equal(Common.ErrorCode.SOCKET_TOKEN_TIME_OUT, api.Error);

            // A battle notice with an error, as the server sends it.
            var builder = new FlatBufferBuilder(1);
            BattleMsg.StartBattleMsg(builder);
            BattleMsg.AddNeedAck(builder, true);
            BattleMsg.AddMsgType(builder, MsgType.NOTIFY);
            BattleMsg.AddCmd(builder, Cmd.BATTLE);
            BattleMsg.AddSubCmd(builder, SubCmd.BATTLE_RECEIVE_TICK);
            BattleMsg.AddMsgId(builder, 99);
            BattleMsg.AddError(builder, ErrorCode.BATTLE_EXPIRED);
            BattleMsg.AddRoomId(builder, 5000000000L);
            BattleMsg.FinishBattleMsgBuffer(builder, BattleMsg.EndBattleMsg(builder));
            var battle = Common.CommonMsg.GetRootAsCommonMsg(new ByteBuffer(Bytes(builder)));
            Assert.True(battle.NeedAck);
            Assert.Equal(Common.MsgType.NOTIFY, battle.MsgType);
            // Cmd, SubCmd and ErrorCode are cast to their underlying types, because the battle and
            // common enums are separate types sharing the same slots.
            Assert.Equal((sbyte)Cmd.BATTLE, (sbyte)battle.Cmd);
            Assert.Equal((short)SubCmd.BATTLE_RECEIVE_TICK, (short)battle.SubCmd);
            Assert.Equal(99, battle.MsgId);
            Assert.Equal((short)ErrorCode.BATTLE_EXPIRED, (short)battle.Error);
        }
    }
}
