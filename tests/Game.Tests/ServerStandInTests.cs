extern alias server;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using com.lanbeto.aya2.flatbuffers.api;
using Google.FlatBuffers;
using Xunit;
using Common = com.lanbeto.aya2.flatbuffers.common;

namespace Game.Tests
{
    // The server stand-in (stubs/Server), started in-process on a free port, as the game talks to it.
    public class ServerStandInTests : IAsyncLifetime
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "server-tests-" + Guid.NewGuid().ToString("N"));
        private readonly int _port = TestSupport.FreePort();
        private readonly HttpClient _http = new HttpClient();
        private Microsoft.AspNetCore.Builder.WebApplication _app;

        public Task InitializeAsync() => Start();

        public async Task DisposeAsync()
        {
            await _app.DisposeAsync();
            Directory.Delete(_dir, true);
        }

        private Task Start()
        {
            _app = server::GameServer.Stand.Build(_port, Path.Combine(_dir, "bodies"), Path.Combine(_dir, "users"));
            return _app.StartAsync();
        }

        // ApiHelper.Post: the request's params as a JSON object, posted to ApiSetting's path.
        private async Task<JsonNode> Post(string path, string json = "{}")
        {
            var response = await _http.PostAsync($"http://127.0.0.1:{_port}/{path}", new StringContent(json, Encoding.ASCII, "application/json"));
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JsonNode.Parse(await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task RegisteredUserLogsInOnALaterRunAndAnUnknownOneGets410()
        {
            var register = (await Post("api/user/register"))["body"];
            Assert.False(string.IsNullOrEmpty((string)register["token"]));

            await _app.DisposeAsync();
            await Start();
            string ids = $"{{\"userId\":{register["userId"]},\"uniqueId\":\"{register["uniqueId"]}\"}}";
            var login = await Post("api/user/login", ids);
            Assert.Equal(200, (int)login["status"]);
            Assert.Equal((long)register["userId"], (long)login["body"]["userId"]);
            Assert.False(string.IsNullOrEmpty((string)login["body"]["token"]));

            var unknown = await Post("api/user/login", $"{{\"userId\":{register["userId"]},\"uniqueId\":\"other\"}}");
            Assert.Equal(410, (int)unknown["status"]);
        }

        [Theory]
        [InlineData("api/system/checkstartup")]
        [InlineData("api/system/getsetting")]
        public async Task ServerSettingPointsTheRealtimeSocketAtTheStandIn(string path)
        {
            var setting = (await Post(path))["body"]["serverSetting"];
            Assert.Equal($"ws://127.0.0.1:{_port}/realtime/api", (string)setting["apiSettingConnect"]["Address"]);
        }

        [Fact]
        public async Task ADataFileNamedAfterAPathIsItsBody()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "bodies/api/friend"));
            File.WriteAllText(Path.Combine(_dir, "bodies/api/friend/search.json"), "{\"users\":[{\"userId\":7}]}");

            Assert.Equal(7, (int)(await Post("api/friend/search"))["body"]["users"][0]["userId"]);
            var other = await Post("api/friend/recommend");
            Assert.Equal(200, (int)other["status"]);
            Assert.Empty(other["body"].AsObject());
        }

        // ApiRealtimeClient.AuthRequest and Request build these; ConnectionManager reads the reply's
        // header as a CommonMsg and ApiRealtimeClient.ProcessResponse inflates its ApiRespGzip.
        private static byte[] Message(Cmd cmd, SubCmd subCmd, int msgId, string text)
        {
            var fbb = new FlatBufferBuilder(1);
            var str = fbb.CreateString(text);
            int data = cmd == Cmd.AUTH ? AuthReq.CreateAuthReq(fbb, str).Value : ApiReq.CreateApiReq(fbb, str).Value;
            ApiMsg.StartApiMsg(fbb);
            ApiMsg.AddNeedAck(fbb, cmd == Cmd.AUTH);
            ApiMsg.AddMsgType(fbb, MsgType.REQ);
            ApiMsg.AddCmd(fbb, cmd);
            ApiMsg.AddSubCmd(fbb, subCmd);
            ApiMsg.AddMsgId(fbb, msgId);
            ApiMsg.AddDataType(fbb, cmd == Cmd.AUTH ? AnyApiMsg.AuthReq : AnyApiMsg.ApiReqAcceptGzip);
            ApiMsg.AddData(fbb, data);
            ApiMsg.FinishApiMsgBuffer(fbb, ApiMsg.EndApiMsg(fbb));
            return fbb.SizedByteArray();
        }

        [Fact]
        public async Task RealtimeSocketLogsInAnswersPingAndAuthenticatesTheIssuedToken()
        {
            var register = (await Post("api/user/register"))["body"];
            var address = (string)(await Post("api/system/getsetting"))["body"]["serverSetting"]["apiSettingConnect"]["Address"];
            var replies = new BlockingCollection<byte[]>();
            using (var socket = new WebSocketSharp.WebSocket(address + "?msgId=0"))
            {
                socket.OnMessage += (sender, e) => replies.Add(e.RawData);
                socket.Connect();
                Func<byte[], Common.CommonMsg> send = bytes =>
                {
                    socket.Send(bytes);
                    Assert.True(replies.TryTake(out var reply, 5000));
                    return Common.CommonMsg.GetRootAsCommonMsg(new ByteBuffer(reply));
                };

                // ConnectionManager counts the socket connected on the ping's reply.
                var pingFbb = new FlatBufferBuilder(1);
                Common.CommonMsg.FinishCommonMsgBuffer(pingFbb, Common.CommonMsg.CreateCommonMsg(pingFbb, false, Common.MsgType.REQ, Common.Cmd.PING, Common.SubCmd.NONE, 5));
                var pong = send(pingFbb.SizedByteArray());
                Assert.Equal(Common.MsgType.RESP, pong.MsgType);
                Assert.Equal(5, pong.MsgId);

                // UserMetaService.Login on a later run: USER_LOGIN with the saved ids.
                var reply = send(Message(Cmd.API, SubCmd.USER_LOGIN, 7, $"{{\"userId\":{register["userId"]},\"uniqueId\":\"{register["uniqueId"]}\"}}"));
                Assert.Equal(7, reply.MsgId);
                var gzip = ApiMsg.GetRootAsApiMsg(reply.ByteBuffer).Data<ApiRespGzip>().Value.GetDataBytes().Value;
                string json = new StreamReader(new GZipStream(new MemoryStream(gzip.Array, gzip.Offset, gzip.Count), CompressionMode.Decompress)).ReadToEnd();
                var token = (string)JsonNode.Parse(json)["body"]["token"];

                var ack = send(Message(Cmd.AUTH, SubCmd.NONE, 8, token));
                Assert.Equal(8, ack.MsgId);
                Assert.Equal(Common.ErrorCode.NONE, ack.Error);
                // The login replaced the token of the register: AuthRequest's token-timeout path.
                Assert.Equal(Common.ErrorCode.SOCKET_TOKEN_TIME_OUT, send(Message(Cmd.AUTH, SubCmd.NONE, 9, (string)register["token"])).Error);
            }
        }
    }
}
