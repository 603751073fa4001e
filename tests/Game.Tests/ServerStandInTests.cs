extern alias server;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Xunit;

namespace Game.Tests
{
    // The server stand-in (stubs/Server), started in-process on a free port, as the game talks to it.
    public class ServerStandInTests : IAsyncLifetime
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "server-tests-" + Guid.NewGuid().ToString("N"));
        private readonly int _port = FreePort();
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

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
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
    }
}
