using System;
using System.IO;
using System.Net;
using System.Text;
using uFrame.Kernel;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A request answered 426 once the kernel is up: the game fetches the server's setting and opens
    // the forced update popup with its title and message, which the back key does not close.
    [Collection("Engine")]
    public class UpdateAppTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
        private readonly HttpListener _listener = new HttpListener();

        public UpdateAppTests()
        {
            int port = TestSupport.FreePort();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            EngineLoop.Reset();
            ButtonCommon.Reset();
            Service.ReleaseInstances();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dir);
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "db"));
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
            Service.ReleaseInstances();
            _listener.Close();
            Directory.Delete(_dir, true);
        }

        private void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(result); _listener.BeginGetContext(Answer, null); }
            catch (Exception) { return; }
            string json = context.Request.Url.AbsolutePath.EndsWith("/getsetting")
                ? "{\"status\":200,\"message\":\"\",\"body\":{\"updateApp\":{\"isForceUpdate\":true,\"title\":\"Update\",\"message\":\"New version\",\"actionSchema\":\"market://game\"}}}"
                : "{\"status\":426,\"message\":\"\",\"body\":{}}";
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        [Fact]
        public void A426OpensTheForcedUpdatePopupThatBackDoesNotClose()
        {
            var layers = CommonScene.Build(typeof(CommonSubSystemLoader));
            new StartupRequest().Request<StartupResponse>(r => Assert.Fail("success"), e => Assert.Fail("error " + e));
            TestSupport.RunUntil(() => CommonScene.Shown<UpdateAppPopupView>() != null && layers.Tasks.Count == 0);
            var popup = CommonScene.Shown<UpdateAppPopupView>();
            Assert.Equal("Update", popup.txtTitle.text);
            Assert.Equal("New version", popup.txtMessage.text);
            Assert.True(popup.transform.Find("ForceUpdate").gameObject.activeSelf);
            Assert.False(popup.transform.Find("Normal").gameObject.activeSelf);

            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing && !layers.InProgressScreen);
            Input.PressKey(KeyCode.Escape);
            for (int i = 0; i < 20; i++) EngineLoop.RunFrame();
            Assert.Equal(typeof(UpdateAppPopupViewModel), layers.CurrentPopup);
        }
    }
}
