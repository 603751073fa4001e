// Stand-in of the game server: the realtime sockets, on the game's own FlatBuffers tables (src/com).
// AUTH is acknowledged for a token this stand-in issued and refused with SOCKET_TOKEN_TIME_OUT for
// any other; PING is answered; API and guild requests get a reply of the same message id carrying
// the envelope for their SubCmd (gzip where the request accepts it); a chat join, leave or send
// (ChatTalkReq) is acknowledged under its message id; one-way sends and acks are taken. A request is
// answered for the user whose token the socket was opened or authenticated with. The battle socket is
// served by Battle.
using System.IO.Compression;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Text;
using com.lanbeto.aya2.flatbuffers.api;
using Google.FlatBuffers;
using Common = com.lanbeto.aya2.flatbuffers.common;

namespace GameServer;

public sealed class Realtime(Answers answers, CancellationToken stopping)
{
    public async Task Serve(HttpContext ctx, bool api)
    {
        if (!ctx.WebSockets.IsWebSocketRequest)
        {
            ctx.Response.StatusCode = 400;
            return;
        }
        using var socket = await ctx.WebSockets.AcceptWebSocketAsync();
        Console.WriteLine($"Server: realtime {ctx.Request.Path} opened");
        var user = new StrongBox<long>(answers.Users.ByToken(ctx.Request.Query["token"])?.UserId ?? 0);
        var buffer = new byte[64 * 1024];
        try
        {
            while (socket.State == WebSocketState.Open)
            {
                using var message = new MemoryStream();
                WebSocketReceiveResult result;
                do
                {
                    result = await socket.ReceiveAsync(buffer, stopping);
                    message.Write(buffer, 0, result.Count);
                } while (!result.EndOfMessage);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, stopping);
                    break;
                }
                var reply = Reply(message.ToArray(), api, user);
                if (reply != null) await socket.SendAsync(reply, WebSocketMessageType.Binary, true, stopping);
            }
        }
        catch (Exception e) when (e is WebSocketException or OperationCanceledException)
        {
        }
        Console.WriteLine($"Server: realtime {ctx.Request.Path} closed");
    }

    private byte[] Reply(byte[] data, bool api, StrongBox<long> user)
    {
        var header = Common.CommonMsg.GetRootAsCommonMsg(new ByteBuffer(data));
        if (header.MsgType != Common.MsgType.REQ) return null;
        if (header.Cmd == Common.Cmd.PING)
        {
            var fbb = new FlatBufferBuilder(64);
            Common.CommonMsg.FinishCommonMsgBuffer(fbb, Common.CommonMsg.CreateCommonMsg(fbb, false, Common.MsgType.RESP, Common.Cmd.PING, header.SubCmd, header.MsgId));
            return fbb.SizedByteArray();
        }
        if (!api) return null;

        var msg = ApiMsg.GetRootAsApiMsg(new ByteBuffer(data));
        if (msg.Cmd == Cmd.AUTH)
        {
            var issued = answers.Users.Issued(msg.Data<AuthReq>()?.Token);
            if (issued) user.Value = answers.Users.ByToken(msg.Data<AuthReq>()?.Token).UserId;
            Console.WriteLine($"Server: AUTH -> {(issued ? "acknowledged" : "refused")}");
            return Build(msg, issued ? ErrorCode.NONE : ErrorCode.SOCKET_TOKEN_TIME_OUT, null, false);
        }
        if ((msg.Cmd == Cmd.CHAT_GLOBAL || msg.Cmd == Cmd.CHAT_GUILD) && msg.DataType == AnyApiMsg.ChatTalkReq)
        {
            var talk = msg.Data<ChatTalkReq>();
            Console.WriteLine($"Server: chat {msg.SubCmd} {talk?.DestType} {talk?.DestId} acknowledged");
            return Build(msg, ErrorCode.NONE, null, false);
        }
        if (msg.Cmd != Cmd.API) return null;
        var name = "subcmd/" + msg.SubCmd;
        switch (msg.DataType)
        {
            case AnyApiMsg.ApiReqAcceptGzip:
                return Build(msg, ErrorCode.NONE, answers.Answer(name, Answers.Param(msg.Data<ApiReq>()?.Data), user.Value), true);
            case AnyApiMsg.ApiGuildReq:
                return Build(msg, ErrorCode.NONE, answers.Answer(name, Answers.Param(msg.Data<ApiGuildReq>()?.Data), user.Value), false);
            default:
                Console.WriteLine($"Server: {name} taken");
                return null;
        }
    }

    /// <summary>The reply of the same message id, with the envelope as ApiReq text or ApiRespGzip bytes.</summary>
    private static byte[] Build(ApiMsg request, ErrorCode error, string json, bool gzip)
    {
        var fbb = new FlatBufferBuilder(1024);
        var type = AnyApiMsg.NONE;
        var offset = 0;
        if (json != null && gzip)
        {
            using var zipped = new MemoryStream();
            using (var stream = new GZipStream(zipped, CompressionLevel.Fastest))
                stream.Write(Encoding.UTF8.GetBytes(json));
            type = AnyApiMsg.ApiRespGzip;
            offset = ApiRespGzip.CreateApiRespGzip(fbb, ApiRespGzip.CreateDataVectorBlock(fbb, zipped.ToArray())).Value;
        }
        else if (json != null)
        {
            type = AnyApiMsg.ApiReq;
            offset = ApiReq.CreateApiReq(fbb, fbb.CreateString(json)).Value;
        }
        ApiMsg.FinishApiMsgBuffer(fbb, ApiMsg.CreateApiMsg(fbb, false, MsgType.RESP, request.Cmd, request.SubCmd, request.MsgId, error, type, offset));
        return fbb.SizedByteArray();
    }
}
