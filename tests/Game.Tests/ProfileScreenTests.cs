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
    // The status bar's profile button opens the profile screen, whose load button fills its slots
    // with the heroes of the user's main campaign deck; the back key closes it, back to home.
    [Collection("Engine")]
    public class ProfileScreenTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "profile-" + Guid.NewGuid().ToString("N"));

        public ProfileScreenTests()
        {
            EngineLoop.Reset();
            ButtonCommon.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dir);
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "db"));
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void TheProfileButtonShowsTheMainDeckHeroesAndBackClosesTheScreen()
        {
            bool parsed = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":{"
                + "\"UserHero\":{\"5\":{\"_id\":5,\"masterId\":50,\"level\":3},\"6\":{\"_id\":6,\"masterId\":60,\"level\":4}},"
                + "\"UserDeck\":{\"8\":{\"_id\":8,\"userHeroIdList\":[{\"userHeroId\":6,\"masterHeroId\":60,\"slotIndex\":0}]}},"
                + "\"UserBattleDeck\":{\"9\":{\"_id\":9,\"type\":1,\"userDecks\":[8]}}}},\"body\":{}}", r => parsed = true);
            TestSupport.RunUntil(() => parsed);
            var layers = CommonScene.Build(typeof(CommonSubSystemLoader));

            var status = MVVMKernelExtensions.CreateViewModel<StatusBarViewModel>();
            status.Visible = true;
            var bar = new GameObject("Widget").transform.InstantiateView(Resources.Load<GameObject>("StatusBar"), status);
            status.IsLockStatusBar = false; // as the home's load does once it is done
            Assert.True(EventSystem.Tap(bar.transform.Find("UserInfo/ButtonProfile").gameObject));
            TestSupport.RunUntil(() => CommonScene.Shown<ProfileScreenViewBase>() != null && !layers.InProgressScreen);
            var profile = CommonScene.Shown<ProfileScreenViewBase>();
            TestSupport.RunUntil(() => profile.ProfileScreen.ListHero.Count == 5);
            Assert.True(EventSystem.Tap(profile.transform.Find("ButtonLoadListHero").gameObject));

            Assert.Equal(6, profile.ProfileScreen.ListHero[0].Hero.Id);
            Assert.True(profile.ProfileScreen.ListHero[0].Visible);
            Assert.False(profile.ProfileScreen.ListHero[1].Visible);
            Assert.Equal(typeof(ProfileScreenViewModel), layers.CurrentScreen);

            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Input.PressKey(KeyCode.Escape);
            TestSupport.RunUntil(() => layers.CurrentScreen == null);
            Assert.False(profile.ProfileScreen.Visible);
        }
    }
}
