using System;
using System.IO;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // IntroScene's startup check (StartupRequest) posted through ApiHelper to the in-process server
    // stand-in, its answer read by StartupResponse.
    [Collection("Engine")]
    public class StartupRequestTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "startup-" + Guid.NewGuid().ToString("N"));
        private readonly int _port;
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        public StartupRequestTests()
        {
            _port = TestSupport.FreePort();
            _app = TestSupport.StartServer(_port, _dir);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + _port);
            EngineLoop.Reset();
            // Services are released so that a maintenance state or server setting left by an
            // earlier test does not carry over.
            Service.ReleaseInstances();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            Service.ReleaseInstances();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }

        private StartupResponse Startup()
        {
            StartupResponse answer = null;
            new StartupRequest().Request<StartupResponse>(r => answer = r, e => Assert.Fail("error " + e));
            TestSupport.RunUntil(() => answer != null);
            return answer;
        }

        [Fact]
        public void StartupReadsTheServerTimeAndTheRealtimeAddressFromTheStandIn()
        {
            var answer = Startup();
            // The server time is in Unix milliseconds and must fall within the last minute.
            Assert.InRange(answer.CurrentTime, DateTimeOffset.UtcNow.AddMinutes(-1).ToUnixTimeMilliseconds(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            // The realtime address is built from the same port, with the ws scheme and the
            // /realtime/api path.
            Assert.Equal($"ws://127.0.0.1:{_port}/realtime/api", MasterSettingService.ServerSetting.ApiSettingConnect.Address);
            Assert.Equal(MaintenanceService.MaintenanceServiceState.None, Service<MaintenanceService>.Instance.State);
        }

        // The server announces a maintenance or a required update inside the startup body.
        [Theory]
        [InlineData("{\"maintenance\":{\"isMaintenance\":true,\"title\":\"T\"}}", MaintenanceService.MaintenanceServiceState.Maintenance)]
        [InlineData("{\"updateApp\":{\"isForceUpdate\":true}}", MaintenanceService.MaintenanceServiceState.ForceUpdateApp)]
        public void AStartupBodyAnnouncingMaintenanceOrAForcedUpdateSendsTheGameThere(string body, MaintenanceService.MaintenanceServiceState state)
        {
            Directory.CreateDirectory(Path.Combine(_dir, "bodies/api/system"));
            File.WriteAllText(Path.Combine(_dir, "bodies/api/system/checkstartup.json"), body);

            Startup();
            Assert.Equal(state, Service<MaintenanceService>.Instance.State);
        }
    }
}
