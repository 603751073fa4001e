using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The first tutorial's battles as the loading screen starts them (the tutorial stages of the
    // master data), through the common scene, every loader and the battle scene the Player builds:
    // the first waits after its second turn change with the hand cursor on a skill, the second waits
    // with it on auto as its first wave's enemies appear; each won battle tells the loading screen,
    // and the loading popup its unload opened (the battle was left from outside battle) closes. And
    // the name the tutorial registers: an empty one is refused, a new one confirmed is the user's.
    [Collection("Engine")]
    public class TutorialBattleTests : IDisposable
    {
        private readonly SocialSupport _server = new SocialSupport(("USER_CHANGE_NICKNAME", MiniJSON.Json.Serialize(HeroGame.DataFile("USER_CHANGE_NICKNAME"))));
        private readonly HeroGame _game = new HeroGame();
        private readonly List<string> _told = new List<string>();

        public TutorialBattleTests()
        {
            CommonScene.Build();
            SocialSupport.AddSimpleLayer();
            _server.Login();
            EngineLoop.SceneLoading += BattleJobTests.BuildScene;
            BattleManager.Instance.IsStartingBattle = false;
            foreach (var name in new[] { "FinishBattleTutorial1", "FinishBattleTutorial2" })
                EventNotifier<LoadingScreenEvent>.Instance.Listen(name, () => _told.Add(name));
        }

        public void Dispose()
        {
            EngineLoop.SceneLoading -= BattleJobTests.BuildScene;
            EventNotifier<LoadingScreenEvent>.Instance.Clear();
            BattleManager.Instance.ClearCache();
            _game.Dispose();
            _server.Dispose();
        }

        private static GameObject HandCursor()
        {
            return BattleJobTests.Find("BattleTutorial/UI/HandCursor");
        }

        private static bool LoadingShown()
        {
            var loading = UnityEngine.Object.FindObjectOfType<LoadingPopupSystemView>();
            return loading != null && loading.isActiveAndEnabled && loading.LoadingPopupSystem.Visible;
        }

        [Fact]
        public void TheFirstBattleWaitsForTheSkillTheCursorPointsAtAndItsWinTellsTheLoadingScreen()
        {
            var stage = Service<TutorialService>.Instance.GetTutorialStage1();
            Assert.Equal(3401, stage.Id);
            BattleManager.Instance.InputBattleTutorial(stage, true);
            BattleManager.Instance.PlayBattleTutorial();
            BattleJobTests.Until(() => HandCursor() != null);
            var battle = (BattleTutorialViewModel)BattleManager.Instance.battleViewModel;
            var health = battle.AllHeroes.Select(h => h.CurrentHP).ToList();
            for (int i = 0; i < 90; i++) EngineLoop.RunFrame();
            Assert.Equal(health, battle.AllHeroes.Select(h => h.CurrentHP).ToList());

            Assert.True(EventSystem.Tap(BattleJobTests.Find("SkillBattleIcon#1")));
            Assert.Null(HandCursor());
            BattleJobTests.Until(() => _told.Count > 0);
            Assert.Equal(new[] { "FinishBattleTutorial1" }, _told);
            Assert.Equal(BattleState.BattleIsWin, battle.BattleState);
            BattleJobTests.Until(() => BattleJobTests.Find("BattleTutorial") == null && !LoadingShown());
        }

        [Fact]
        public void TheSecondBattleWaitsForAutoAsItsEnemiesAppearAndItsWinTellsTheLoadingScreen()
        {
            var stage = Service<TutorialService>.Instance.GetTutorialStage2();
            Assert.Equal(3402, stage.Id);
            BattleManager.Instance.InputBattleTutorial(stage);
            BattleManager.Instance.PlayBattleTutorial();
            BattleJobTests.Until(() => HandCursor() != null);
            var battle = (BattleTutorialViewModel)BattleManager.Instance.battleViewModel;
            for (int i = 0; i < 90; i++) EngineLoop.RunFrame();
            Assert.Equal(BattleState.BattleIsPrepare, battle.BattleState);

            Assert.True(EventSystem.Tap(BattleJobTests.Find("BattleTutorial/UI/ButtonAuto")));
            Assert.Null(HandCursor());
            BattleJobTests.Until(() => _told.Count > 0);
            Assert.Equal(new[] { "FinishBattleTutorial2" }, _told);
            Assert.Equal(1, battle.CurrentWave);
        }

        [Fact]
        public void AnEmptyNameIsRefusedAndANewOneConfirmedBecomesTheUsers()
        {
            SocialSupport.PutUser(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""nickname"": """" } } }");
            bool registered = false;
            new RegisterNicknameAction { Nickname = "", IsLoading = true }.Execute(() => registered = true);
            BattleJobTests.Until(() => SocialSupport.Message() != null);
            Assert.Equal("REGISTER_NICKNAME_IS_EMPTY", SocialSupport.Message());
            SocialSupport.CloseMessage();

            new RegisterNicknameAction { Nickname = "Kai", IsLoading = true }.Execute(() => registered = true);
            BattleJobTests.Tap("ConfirmPopupSystem/YesButton");
            BattleJobTests.Until(() => registered);
            Assert.Equal("Kai", Service<UserInfoService>.Instance.UserInfo.Nickname);
            Assert.True(Service<UserInfoService>.Instance.AlreadyChangeNickname());
        }
    }
}
