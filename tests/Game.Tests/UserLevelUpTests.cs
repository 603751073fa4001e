using System;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // A reply that raises the user's level: the level-up check that the home check publishes opens
    // the level-up popup once, with the new level and stamina.
    [Collection("Engine")]
    public class UserLevelUpTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "levelup-" + Guid.NewGuid().ToString("N"));

        public UserLevelUpTests()
        {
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
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            Service.ReleaseInstances();
            EngineLoop.Reset();
            Directory.Delete(_dir, true);
        }

        private static void Reply(string userInfo)
        {
            bool parsed = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":{\"UserInfo\":{\"1\":" + userInfo + "}}},\"body\":{}}", r => parsed = true);
            TestSupport.RunUntil(() => parsed);
        }

        [Fact]
        public void AReplyRaisingTheLevelOpensTheLevelUpPopupOnce()
        {
            CommonScene.PutMaster(("MasterSettingResource", 1, "{\"id\":1,\"Images\":[{\"Key\":\"UserLevelUp\",\"ItemId\":5}]}"));
            Reply("{\"_id\":1,\"nickname\":\"Player\",\"level\":1,\"maxStamina\":50}");
            var layers = CommonScene.Build(typeof(HeroSubSystemLoader));
            Service<UnlockFeatureService>.Instance.Load();
            uFrameKernel.Instance.Publish(new CheckUserLevelUpCommand());
            for (int i = 0; i < 10; i++) EngineLoop.RunFrame();
            Assert.Null(CommonScene.Shown<UserLevelUpView>());

            Reply("{\"_id\":1,\"nickname\":\"Player\",\"level\":2,\"maxStamina\":55}");
            uFrameKernel.Instance.Publish(new CheckUserLevelUpCommand());
            TestSupport.RunUntil(() => CommonScene.Shown<UserLevelUpView>() != null && layers.Tasks.Count == 0);
            var popup = CommonScene.Shown<UserLevelUpView>();
            Assert.Equal("2", popup.UserLevel.text);
            Assert.Equal("55", popup.UserStiamana.text);
            Assert.Equal(5, popup.UserLevelUp.IDImage);

            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(popup.transform.Find("ButtonClose").gameObject));
            TestSupport.RunUntil(() => layers.CurrentPopup == null && !layers.HasSequenceRunning);
            uFrameKernel.Instance.Publish(new CheckUserLevelUpCommand());
            for (int i = 0; i < 10; i++) EngineLoop.RunFrame();
            Assert.Null(layers.CurrentPopup);
        }
    }
}
