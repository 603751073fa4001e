using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The title's login through UserMetaService against the in-process server stand-in: the first
    // launch registers and keeps the server's ids, a later launch logs in with them; both end
    // authenticated on the realtime socket.
    [Collection("Engine")]
    public class LoginPathTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "login-path-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        public LoginPathTests()
        {
            int port = TestSupport.FreePort();
            _app = TestSupport.StartServer(port, _dir);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(_dir, "player"));
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "player", "db"));
            EngineLoop.Reset();
            Service.ReleaseInstances();
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
            Service.ReleaseInstances();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }


        [Fact]
        public void TheFirstLaunchRegistersAndALaterOneLogsInWithTheKeptIds()
        {
            bool started = false;
            new StartupRequest().Request<StartupResponse>(r => started = true, e => Assert.Fail("startup " + e));
            TestSupport.RunUntil(() => started);

            var meta = Service<UserMetaService>.Instance;
            Assert.True(meta.IsNewUser());
            bool registered = false;
            meta.Login(string.Empty, (nickname, email) => registered = true, e => Assert.Fail("register " + e));
            TestSupport.RunUntil(() => registered);
            Assert.False(meta.IsNewUser());
            long userId = meta.GetUserId();
            Assert.True(userId > 0);

            bool loggedIn = false;
            meta.Login(string.Empty, (nickname, email) => loggedIn = true, e => Assert.Fail("login " + e));
            TestSupport.RunUntil(() => loggedIn);
            Assert.Equal(userId, meta.GetUserId());
        }
    }
}
