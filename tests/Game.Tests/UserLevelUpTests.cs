using System;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // A reply that raises the user's level: the level-up check that the home check publishes opens
    // the level-up popup once, with the new level and stamina; the status bar's user info shows the
    // user's level and name, the new level once the reply has come, and the exp to the next level.
    [Collection("Engine")]
    public class UserLevelUpTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "levelup-" + Guid.NewGuid().ToString("N"));

        public UserLevelUpTests()
        {
            TestSupport.NewGame(_dir);
        }

        public void Dispose()
        {
            TestSupport.EndGame();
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

        /// <summary>The status bar as the widget manager shows it, with the user info view of its prefab.</summary>
        private static Transform StatusBar()
        {
            CommonScene.Build(typeof(CommonSubSystemLoader));
            var status = MVVMKernelExtensions.CreateViewModel<StatusBarViewModel>();
            return new GameObject("Widget").transform.InstantiateView(Resources.Load<GameObject>("StatusBar"), status).transform;
        }

        private static string Text(Transform bar, string path)
        {
            return bar.Find(path).GetComponent<TMPro.TMP_Text>() != null ? bar.Find(path).GetComponent<TMPro.TMP_Text>().text : bar.Find(path).GetComponent<UnityEngine.UI.Text>().text;
        }

        [Fact]
        public void TheStatusBarShowsTheUsersLevelAndNameAndTheNewLevelAfterALevelUp()
        {
            Reply("{\"_id\":1,\"nickname\":\"Player\",\"level\":1}");
            var bar = StatusBar();
            TestSupport.RunUntil(() => Text(bar, "UserInfo/Level") == "LV 1");
            Assert.Equal("Player", Text(bar, "UserInfo/NickName"));

            Reply("{\"_id\":1,\"nickname\":\"Player\",\"level\":2}");
            TestSupport.RunUntil(() => Text(bar, "UserInfo/Level") == "LV 2");
        }

        [Fact]
        public void TheStatusBarShowsTheExpToTheNextLevelAndMaxAtTheTopLevel()
        {
            // The stand-in's level table; its dungeon finish leaves the user at level 1 with 10 exp of the
            // 20 that level 2 needs. Level 8 is the table's top.
            SocialSupport.PutMaster(SocialSupport.Shipped("MasterSettingPlayer", 1));
            HeroGame.Answer("ADVENTURE_DUNGEON_FINISH");
            var bar = StatusBar();
            TestSupport.RunUntil(() => Text(bar, "UserInfo/Exp/ValueText") == "50%");
            Assert.Equal(0.5f, bar.Find("UserInfo/Exp").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);

            Reply("{\"_id\":1,\"nickname\":\"Player\",\"level\":8,\"exp\":140}");
            TestSupport.RunUntil(() => Text(bar, "UserInfo/Exp/ValueText") == "MAX");
        }
    }
}
