using System;
using System.IO;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // UserMetaService.Login's UserLoginRequest for a user the in-process server stand-in does not
    // know, sent over the realtime socket by ApiRealtimeClient: the 410 shows the status popup, and
    // the caller's error (IntroScene.OnLoginError) gets SYSTEM_USER_INVALID once the user closes it.
    [Collection("Engine")]
    public class UnknownUserLoginTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "login-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        public UnknownUserLoginTests()
        {
            int port = TestSupport.FreePort();
            _app = TestSupport.StartServer(port, _dir);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            EngineLoop.Reset();
            Service.ReleaseInstances();
        }

        public void Dispose()
        {
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
            if (SimpleLayer.Instance != null) ((SimpleLayer)SimpleLayer.Instance).ForceDestroy();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            Service.ReleaseInstances();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }


        [Fact]
        public void AnUnknownUsersLoginShowsTheStatusPopupAndGivesSystemUserInvalidOnceItIsClosed()
        {
            // The title scene's layer of system popups, as stubs/Player builds it.
            var layer = new GameObject("SimpleLayer", typeof(RectTransform));
            layer.SetActive(false);
            var simpleLayer = layer.AddComponent<SimpleLayer>();
            simpleLayer.LoadingParent = new GameObject("LoadingParent", typeof(RectTransform));
            simpleLayer.SystemPopupParent = new GameObject("SystemPopupParent", typeof(RectTransform));
            layer.SetActive(true);

            // IntroScene's startup check points the realtime socket at the stand-in.
            bool started = false;
            new StartupRequest().Request<StartupResponse>(r => started = true, e => Assert.Fail("startup " + e));
            TestSupport.RunUntil(() => started);

            StatusCode? error = null;
            var request = new UserLoginRequest { UserId = 123456789, UniqueId = "nobody" };
            request.Request<UserLoginResponse>(r => Assert.Fail("logged in"), e => error = e);
            TestSupport.RunUntil(() => simpleLayer.IsShowingSystemPopup());

            var popup = simpleLayer.NotifyPopup;
            Assert.Equal("[エラーコード:410]", popup.LbStatusCode.text);
            Assert.Null(error);

            Assert.True(EventSystem.Tap(popup.OkButton.gameObject));
            Assert.Equal(StatusCode.SYSTEM_USER_INVALID, error);
            Assert.False(simpleLayer.IsShowingSystemPopup());
        }
    }
}
