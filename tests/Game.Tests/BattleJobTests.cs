/*
 * Drives the game's battle screens end to end inside the test process. The fixture creates a
 * SocialSupport answering a fixed list of sub-commands from the shipped data files, a HeroGame,
 * and the common scene's layers; it logs in and hooks EngineLoop.SceneLoading to the Player's
 * BuildScene so a loaded scene gets its objects, and Dispose undoes this in reverse. Find, Text,
 * Tap and Hold locate objects by path through the Player's non-public Script.Find, reached by
 * reflection, and Until steps frames until a condition holds or a minute passes. Tests start from
 * a mission's deck (DeckOfMission), a screen opened by command, or a friend battle set to its
 * result (FriendBattleEnded), then tap through and check state and published commands.
 */
using System;
using System.Linq;
using System.Reflection;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The battle area's jobs through the game's own classes: the common scene's layers, every loader
    // and service with the server stand-in's rows, its answers in process, and the battle scene the
    // Player builds when the game loads it; the user's taps found as the Player's input lines find
    // them. A mission's battle with a helper to its win, its reward and the helper's friend request,
    // back to the map (an Easy one with the campaign's first deck too to its win, and its reward's
    // home), a castle rush from the challenge menu to its result popup and its home, the deck prepare's
    // helpers and start checks, a lost battle continued and given up, a battle given up from its pause
    // menu, a friend battle's lose and win popups and their ways out, change leader, formation, a
    // hero's review, and the replay list (which only the debug panel opens: through its controllers).
    [Collection("Engine")]
    public class BattleJobTests : IDisposable
    {
        /// <summary>
        /// Each listed sub-command is paired with its data file serialized back to a JSON string.
        /// </summary>
        private readonly SocialSupport _server = new SocialSupport(new[] { "ADVENTURE_MISSION_START", "ADVENTURE_MISSION_FINISH", "ADVENTURE_MISSION_CONTINUE",
            "HERO_SET_LEADER", "DECK_CHANGE_FORMATION", "DECK_UPGRADE_FORMATION", "HERO_GET_BATTLE_SUPPORTER", "GUILD_GET_USER_GUILD",
            "CASTLE_RUSH_GET_INFO", "CASTLE_RUSH_GET_MEMBER_BOARD", "CASTLE_RUSH_SUBMIT_RESULT" }.Select(name => (name, MiniJSON.Json.Serialize(HeroGame.DataFile(name)))).ToArray());
        /// <summary>
        /// Field initializers run in order before the constructor body, so the server's answers and
        /// the game exist before the layers are built and the login happens.
        /// </summary>
        private readonly HeroGame _game = new HeroGame();
        /// <summary>
        /// Kept so tests can set LocationType and read CurrentScreen, CurrentPopup and Tasks.
        /// </summary>
        private readonly LayerManagerViewModel _layers;

        public BattleJobTests()
        {
            _layers = CommonScene.Build();
            SocialSupport.AddSimpleLayer();
            _server.Login();
            // EngineLoop.SceneLoading is static, so the handler outlives this instance unless
            // Dispose removes it, as it does first.
            EngineLoop.SceneLoading += BuildScene;
            // Each test starts with the shared BattleManager not marked as starting a battle.
            BattleManager.Instance.IsStartingBattle = false;
        }

        public void Dispose()
        {
            EngineLoop.SceneLoading -= BuildScene;
            // BattleManager.Instance is shared by every test, so its cache and current battle are
            // cleared before the game and server are disposed.
            BattleManager.Instance.ClearCache();
            BattleManager.Instance.RemoveCurrentBattle();
            _game.Dispose();
            _server.Dispose();
        }

        /// <summary>
        /// Looked up by name in the Player's assembly; Find below calls its static non-public Find
        /// method.
        /// </summary>
        private static readonly Type Script = typeof(Player.Program).Assembly.GetType("Player.Script");

        /// <summary>The scene's objects, as the Player builds them when the game loads it.</summary>
        internal static void BuildScene(string name)
        {
            // Invoked by reflection because the Player's BuildScene is not public; name is the
            // scene being loaded.
            typeof(Player.Program).GetMethod("BuildScene", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { name });
        }

        /// <summary>The object an input line's PATH names (PATH#N the N-th), null while none shows.</summary>
        internal static GameObject Find(string path)
        {
            return (GameObject)Script.GetMethod("Find", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { path });
        }

        internal static string Text(string path)
        {
            var text = Find(path).GetComponent<Text>();
            // Falls back to a TextMeshProUGUI when the object has no UI Text; Find runs again for
            // that, so the path must still resolve on the second call.
            return text != null ? text.text : Find(path).GetComponent<TMPro.TextMeshProUGUI>().text;
        }

        /// <summary>Frames of game time, frameMilliseconds of real time apart (at least; a little, so that the server's answers land), until done holds.</summary>
        internal static void Until(Func<bool> done, int frameMilliseconds = 1)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // Stops when done holds or after 60 seconds of wall-clock time; the final Assert.True
            // turns a timeout into a test failure rather than a silent return.
            while (!done() && clock.Elapsed.TotalSeconds < 60)
            {
                TestSupport.Frame(TimeSpan.FromMilliseconds(frameMilliseconds));
            }
            Assert.True(done());
        }

        /// <summary>Taps the object at PATH a second after it shows, then lets a second pass.</summary>
        internal static void Tap(string path)
        {
            // Also waits for ButtonCommon.IsProcessing to clear, so a tap is not sent while an
            // earlier button is still being handled.
            Until(() => Find(path) != null && !ButtonCommon.IsProcessing);
            for (int i = 0; i < 30; i++) TestSupport.Frame(TimeSpan.Zero);
            // EventSystem.Tap returns whether the tap landed on the object; a false return fails
            // the test.
            Assert.True(EventSystem.Tap(Find(path)));
            for (int i = 0; i < 30; i++) TestSupport.Frame(TimeSpan.Zero);
        }

        /// <summary>A finger kept on the object at PATH for a second, as on a hero icon.</summary>
        private static void Hold(string path)
        {
            // Unlike Tap, this does not wait on ButtonCommon.
            Until(() => Find(path) != null);
            // Press returns the action that lifts the finger; thirty frames pass between press and
            // lift, which makes it a hold rather than a tap.
            var lift = EventSystem.Press(Find(path));
            for (int i = 0; i < 30; i++) TestSupport.Frame(TimeSpan.Zero);
            lift();
            for (int i = 0; i < 30; i++) TestSupport.Frame(TimeSpan.Zero);
        }

        private static void Open(Type screen)
        {
            // Published on the kernel; the screen shows on later frames, which the callers then
            // wait for with Tap or Until.
            uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = screen });
        }

        /// <summary>The mission's show-up popup on the map, its start, the deck prepare screen on its next-th deck once loaded.</summary>
        private static void DeckOfMission(long missionId, int next)
        {
            // Made through the kernel and set to chapter 2801 and the given mission, then loaded
            // and clicked as on the map, which shows the MissionShowUp popup tapped next.
            var mission = MVVMKernelExtensions.CreateViewModel<AdventureMapMissionViewModel>();
            mission.ChapterId = 2801;
            mission.MissionId = missionId;
            mission.ExecuteLoadMissionData();
            mission.ExecuteOnClickMission();
            Tap("MissionShowUp/ButtonStart");
            // The start is taken once the friend helpers have come.
            Until(() => Find("HeroBattleDeckPrepare") != null && !Find("HeroBattleDeckPrepare").GetComponent<HeroBattleDeckPrepareView>().HeroBattleDeckPrepare.Loading);
            // Starting from the first deck, next taps of ButtonNext move on: next 0 stays on the
            // first, next 3 reaches the fourth.
            for (int i = 0; i < next; i++) Tap("HeroBattleDeck/ButtonNext");
        }

        [Fact]
        public void AMissionsBattleWithAHelperGoesFromItsDeckToTheWinPopupWithTheFinishAnswerAppliedAndPastTheRewardAndTheFriendRequestBackToTheMap()
        {
            // The mission's second deck, given the first friend helper listed.
            DeckOfMission(2806, 1);
            Tap("SummonFriend#1");
            Tap("HeroBattleDeckPrepare/BattlePrepareButton");
            // With the helper placed, starting still warns that the deck lacks heroes; Yes accepts
            // and the battle begins.
            Assert.Equal("HeroDeckPrepare_NotEnoughHero", Text("ConfirmPopupSystem/TextContent"));
            Tap("ConfirmPopupSystem/YesButton");
            Tap("BattleCampaign/UI/ButtonAuto");
            // The wave counter counts all the mission's waves from the first.
            Assert.Equal("Wave 1/2", Text("BattleCampaign/UI/Wave"));
            Tap("BattleCampaign/UI/ButtonX2");

            Until(() => Find("BattleCampaignWinView/Box") != null);
            Assert.Equal(("Lv 2 : Player", "20", "100"), (Text("BattleCampaignWinView/LbLevel"), Text("BattleCampaignWinView/LbExp"), Text("BattleCampaignWinView/LbMoneyValues")));
            // The finish answer is applied to the user: level 2 and 1100 gold.
            Assert.Equal((2, 1100L), (Service<UserInfoService>.Instance.UserInfo.Level, Service<UserMoneyService>.Instance.GetUserMoney().Gold));

            // In the battle's location, as come from home: the box, the reward's next, the friend request
            // for the helper (no friend); closed, the game goes back to the map without it.
            _layers.LocationType = LocationType.Battle;
            Tap("BattleCampaignWinView/Box");
            Tap("BattleReward/ButtonNext");
            Tap("FriendRequest/ButtonClose");
            // Waits until the map is current and no layer tasks are left, so the checks below do
            // not read a screen change still in progress.
            Until(() => _layers.CurrentScreen == typeof(AdventureMapViewModel) && _layers.Tasks.Count == 0);
            Assert.Null(_layers.CurrentPopup);
            Assert.Null(Find("FriendRequest"));
        }

        [Fact]
        public void AnEasyMissionsBattleWithTheCampaignsFirstDeckLoadsAndItsHeroesWinItAndTheRewardsHomeGoesHomeWithoutIt()
        {
            // Next 0 keeps the campaign's first deck, whose heroes are checked below.
            DeckOfMission(2801, 0);
            Tap("HeroBattleDeckPrepare/BattlePrepareButton");
            Tap("ConfirmPopupSystem/YesButton");
            Tap("BattleCampaign/UI/ButtonX2");
            Assert.Equal("Wave 1/1", Text("BattleCampaign/UI/Wave"));
            var battle = BattleManager.Instance.battleViewModel;
            // The battle's heroes keep the deck's order, masters 2501 then 2502.
            Assert.Equal(new long[] { 2501, 2502 }, battle.Heroes.Select(h => h.Hero.MasterId));

            Until(() => Find("BattleCampaignWinView/Box") != null);
            Assert.Equal(BattleState.BattleIsWin, battle.BattleState);

            // The reward's home goes home without it, and without going on to the map.
            _layers.LocationType = LocationType.Battle;
            Tap("BattleCampaignWinView/Box");
            Tap("BattleReward/ButtonHome");
            Until(() => _layers.LocationType == LocationType.Home && _layers.Tasks.Count == 0);
            Assert.Null(_layers.CurrentPopup);
            // Home leaves neither a popup nor a screen current.
            Assert.Null(_layers.CurrentScreen);
        }

        [Fact]
        public void ARushBattlePlayedFromTheChallengeMenuToItsResultPopupWhoseHomeGoesHomeWithoutIt()
        {
            // Opened by view model name rather than by OpenScreenCommand.
            MonsterSingleton.OpenScreen("ChallengeMenuViewModel");
            Tap("ChallengeMenu/ButtonCastleRush");
            Tap("CastleRushTopPopup/ButtonOpenCastleRush");
            Tap("CastleRushScreen/ButtonStartBattle");
            Tap("HeroBattleDeckPrepare/BattlePrepareButton");
            Tap("ConfirmPopupSystem/YesButton");
            Tap("CastleRushTopPopup/ButtonOpenCastleRush");
            Tap("BattleCastleRush/UI/ButtonX2");
            Until(() => Find("BattleCastleRushLoseView/ButtonHome") != null);
            // The rush's lose popup shows the damage dealt, here "(+180)".
            Assert.Equal("(+180)", Text("BattleCastleRushLoseView/LbDamage"));

            // Set to Battle as in the mission tests, so the move to Home is what the Until below
            // sees.
            _layers.LocationType = LocationType.Battle;
            Tap("BattleCastleRushLoseView/ButtonHome");
            Until(() => _layers.LocationType == LocationType.Home && _layers.Tasks.Count == 0);
            Assert.Null(_layers.CurrentPopup);
            Assert.Null(Find("BattleCastleRushLoseView"));
        }

        [Fact]
        public void TheDeckPrepareAsksForTheFriendHelpersOnceAndListsEachOnce()
        {
            // Stays on the first deck; only the helpers' loading matters here.
            DeckOfMission(2806, 0);
            var prepare = Find("HeroBattleDeckPrepare").GetComponent<HeroBattleDeckPrepareView>().HeroBattleDeckPrepare;
            // A second answer would come a little later.
            for (int i = 0; i < 60; i++) TestSupport.Frame(TimeSpan.FromMilliseconds(5));
            // Two helpers in the view model and two in UserBattleDeckService: none was added
            // twice.
            Assert.Equal(2, prepare.SummonFriends.Count);
            Assert.Equal(2, Service<UserBattleDeckService>.Instance.Helpers.Count);
        }

        [Fact]
        public void TheDeckPrepareRefusesAnEmptyDeckAndADeckSetHoldingAHeroTwice()
        {
            // Next 2 reaches the third deck, which has no heroes.
            DeckOfMission(2806, 2);
            Tap("HeroBattleDeckPrepare/BattlePrepareButton");
            Assert.Equal("HeroDeckPrepare_EmptyDeck", SocialSupport.Message());
            // Closing the message lets the next SocialSupport.Message read show only what the
            // second start says.
            SocialSupport.CloseMessage();

            // Kaede put in the campaign's fourth deck too: the deck of Kaede and Ren can't start.
            SocialSupport.PutUser(@"{ ""UserDeck"": { ""2903"": { ""_id"": 2903, ""userFormationId"": 3001, ""userHeroIdList"": [ { ""userHeroId"": 2901, ""masterHeroId"": 2901, ""slotIndex"": 1 } ] } } }");
            // Previous goes back from the third deck to the second, which the refusal is about.
            Tap("HeroBattleDeck/ButtonPrevious");
            Tap("HeroBattleDeckPrepare/BattlePrepareButton");
            Assert.Equal("HeroDeckPrepare_CanNotStart", SocialSupport.Message());
            // With the start refused, no confirm popup is shown.
            Assert.Null(Find("ConfirmPopupSystem/YesButton"));
        }

        [Fact]
        public void ALostBattleContinuesForTenRubiesWithTheHeroesWholeAndGivenUpGoesBackToTheMap()
        {
            // Next 3 reaches the fourth deck, which loses this mission.
            DeckOfMission(2805, 3);
            Tap("HeroBattleDeckPrepare/BattlePrepareButton");
            Tap("ConfirmPopupSystem/YesButton");
            Tap("BattleCampaign/UI/ButtonX2");
            Until(() => Find("BattleCampaignLoseView/Continue/ButtonContinue") != null);
            // The continue fee reads ×10.
            Assert.Equal("×10", Text("BattleCampaignLoseView/Continue/LbContinueFee"));

            Tap("BattleCampaignLoseView/Continue/ButtonContinue");
            var battle = BattleManager.Instance.battleViewModel;
            // Waits for the fee to be taken: the free rubies reach 90.
            Until(() => Service<UserMoneyService>.Instance.GetUserMoney().FreeRuby == 90);
            // The single hero is back alive after the continue, and the continue button is gone.
            Assert.False(battle.Heroes.Single().IsDead);
            Assert.Null(Find("BattleCampaignLoseView/Continue/ButtonContinue"));

            Until(() => Find("BattleCampaignLoseView/Continue/ButtonGiveUp") != null);
            // The back button of the second step shows only after the give-up.
            Assert.Null(Find("BattleCampaignLoseView/Step2/ButtonBack"));
            Tap("BattleCampaignLoseView/Continue/ButtonGiveUp");
            // The subscription lives only around the tap, so Single fails if Back publishes no
            // OpenScreenCommand or more than one.
            var opened = new System.Collections.Generic.List<OpenScreenCommand>();
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(opened.Add))
                Tap("BattleCampaignLoseView/Step2/ButtonBack");
            Assert.Equal(typeof(AdventureMapViewModel), opened.Single().ContentType);
        }

        [Fact]
        public void GivingUpFromThePauseMenuAsksFirstThenEndsTheStoppedBattleOnTheLosePopup()
        {
            DeckOfMission(2805, 3);
            Tap("HeroBattleDeckPrepare/BattlePrepareButton");
            Tap("ConfirmPopupSystem/YesButton");
            Tap("BattleCampaign/UI/ButtonPause");
            Tap("PopupPauseBattle/ButtonGiveUp");
            // The pause menu's give-up asks for confirmation first, with this text.
            Assert.Equal("PopUpPauseBattle_GiveUp_Content", Text("ConfirmPopupSystem/TextContent"));
            Tap("ConfirmPopupSystem/YesButton");
            Until(() => Find("BattleCampaignLoseView/Continue/ButtonGiveUp") != null);
            // The confirmed give-up ends the battle as lost.
            Assert.Equal(BattleState.BattleIsLose, BattleManager.Instance.battleViewModel.BattleState);
        }

        /// <summary>A friend's battle (her arena deck answered), made and set up as the deck prepare's start does, then ended.</summary>
        private static BattleViewModel FriendBattleEnded(BattleState state)
        {
            var fight = new FightResponse();
            // The friend's fight answer from its data file becomes BattleManager's arena-friend
            // input.
            fight.ParseData(HeroGame.DataFile("ARENA_FIGHT_WITH_FRIEND"));
            BattleManager.Instance.InputBattleArenaFriend(fight);
            // The battle type is set before the deck for that type is fetched and the battle
            // played.
            Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleArenaFriend;
            BattleManager.Instance.PlayBattle(Service<UserBattleDeckService>.Instance.GetUserDeckByBattleTypeAndIndex(MasterBattleType.BattleArenaFriend));
            BattleManager.Instance.CreateBattleViewModel();
            var battle = BattleManager.Instance.battleViewModel;
            battle.InitBattle();
            // The state is set directly without any fighting, then PrepareSaveData runs; the tests
            // then find the matching win or lose view.
            battle.BattleState = state;
            battle.PrepareSaveData();
            return battle;
        }

        /// <summary>The screen the action opens, once it has been asked for.</summary>
        internal static OpenScreenCommand Opened(Action action)
        {
            OpenScreenCommand opened = null;
            // Subscribed before the action, so a command published during it is caught; a later
            // one replaces an earlier one.
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
            {
                action();
                // Waits for the command, then the using block ends the subscription.
                Until(() => opened != null);
            }
            return opened;
        }

        [Fact]
        public void AFriendBattleLostShowsTheStrengthenHelpWithItsFeeAndBackLeavesForTheSocialScreen()
        {
            FriendBattleEnded(BattleState.BattleIsLose);
            Tap("BattleArenaFriendLoseView/ButtonHelp");
            var help = Find("HelpUserStrengthen").GetComponent<HelpUserStrengthenView>().HelpUserStrengthen;
            // The strengthen help's continue fee is 0.
            Assert.Equal(0, help.ContinueFee);
            Tap("HelpUserStrengthen/ButtonBack");
            Assert.Null(Find("HelpUserStrengthen"));

            // Back opens the social screen and the lose view is gone.
            var social = Opened(() => Tap("BattleArenaFriendLoseView/ButtonBack"));
            Assert.Equal(typeof(SocialScreenViewModel), social.ContentType);
            Assert.Null(Find("BattleArenaFriendLoseView"));
        }

        [Fact]
        public void AFriendBattleLostLeavesForTheHeroMenuOrTheGachaByTheirButtons()
        {
            FriendBattleEnded(BattleState.BattleIsLose);
            // The hero menu button opens HeroMenuViewModel.
            Assert.Equal(typeof(HeroMenuViewModel), Opened(() => Tap("BattleArenaFriendLoseView/ButtonHeroMenu")).ContentType);

            // The first button left the lose view, so the battle is ended again before the gacha
            // button.
            FriendBattleEnded(BattleState.BattleIsLose);
            Assert.Equal(typeof(GachaViewModel), Opened(() => Tap("BattleArenaFriendLoseView/ButtonGacha")).ContentType);
        }

        [Fact]
        public void AFriendBattleWonOpensItsRewardOnceTheBoxIsOpenedWhoseNextLeavesForTheSocialScreen()
        {
            FriendBattleEnded(BattleState.BattleIsWin);
            Tap("BattleArenaFriendWinView/Box");
            Until(() => Find("BattleReward/ButtonNext") != null);
            // Opening the box replaces the win view with the reward, whose next button reads
            // "Continue".
            Assert.Null(Find("BattleArenaFriendWinView"));
            Assert.Equal("Continue", Text("BattleReward/ButtonNext/Text"));

            var social = Opened(() => Tap("BattleReward/ButtonNext"));
            Assert.Equal(typeof(SocialScreenViewModel), social.ContentType);
        }

        [Fact]
        public void ChangeLeaderShowsBothLeadersNoKeepsTheLeaderYesMakesTheHeroItAndThenItLeadsAlready()
        {
            Open(typeof(HeroListViewModel));
            // Holding the sixth hero icon opens its detail popup, whose leader button opens
            // ChangeLeader.
            Hold("HeroBox/HeroScrollView/Content/HeroIcon#6");
            Tap("PopupHeroDetail/PanelButtons/ButtonLeader");
            var popup = Find("ChangeLeader").GetComponent<ChangeLeaderView>().ChangeLeader;
            // The popup shows the current leader, Akari, and the held hero, Boro.
            Assert.Equal(("Akari", "Boro"), (popup.LeaderIconOld.Name, popup.LeaderIconNew.Name));
            Tap("ChangeLeader/ButtonNo");
            Assert.Null(Find("ChangeLeader/ButtonNo"));
            // No keeps leader 2301.
            Assert.Equal(2301, Service<UserInfoService>.Instance.UserInfo.LeaderId);

            Tap("PopupHeroDetail/PanelButtons/ButtonLeader");
            Tap("ChangeLeader/ButtonYes");
            // Yes makes the held hero leader: LeaderId becomes 2302.
            Until(() => Service<UserInfoService>.Instance.UserInfo.LeaderId == 2302);
            Tap("PopupHeroDetail/PanelButtons/ButtonLeader");
            // Once the hero leads, the leader button shows a retry popup saying so.
            Assert.StartsWith("Already the leader. Leader skill: ", Text("RetryPopupSystem/TextContent"));
        }

        [Fact]
        public void TheFormationScreenMakesTheNextFormationTheDecksAndUpgradesItToItsHighestLevel()
        {
            Open(typeof(HeroMenuViewModel));
            Tap("HeroMenu/ButtonFormation");
            Until(() => Find("FormationSpine/TxtTitle") != null && Text("FormationSpine/TxtTitle") == "Basic");
            // User deck 2201 starts on formation 3001, the one titled "Basic".
            var deck = DataService<long, UserData>.Instance.Get<UserDeck>(2201);
            Assert.Equal(3001, deck.UserFormationId);
            Tap("FormationSpine/BtnNext");
            // BtnNext makes the next formation, 2902, the deck's; its title is "Balanced" and
            // upgrading costs 500.
            Until(() => deck.UserFormationId == 2902);
            Assert.Equal(("Balanced", "500"), (Text("FormationSpine/TxtTitle"), Text("FormationSpine/TxtPrice")));

            Tap("FormationSpine/BtnUpgrade");
            Tap("UpgradeFormation/ButtonConfirm");
            Until(() => Text("FormationSpine/TxtPrice") == "MAX");
            // The upgrade brings formation 2902 to level 2, its price shows MAX, and 500 gold
            // remains.
            Assert.Equal((2, 500L), (Service<UserFormationService>.Instance.Get(2902).Level, Service<UserMoneyService>.Instance.GetUserMoney().Gold));
            Tap("FormationSpine/BtnUpgrade");
            // At MAX the upgrade button opens no confirm.
            Assert.Null(Find("UpgradeFormation/ButtonConfirm"));
        }

        [Fact]
        public void AHerosReviewCastsTheTappedSkillOnOneEnemyWithoutHarmAndItsExitLeavesTheBattle()
        {
            Open(typeof(HeroListViewModel));
            // Holding the thirteenth hero icon opens Kaede's detail popup, whose review button
            // starts a review battle.
            Hold("HeroBox/HeroScrollView/Content/HeroIcon#13");
            Tap("PopupHeroDetail/PanelButtons/ButtonReview");
            Until(() => Find("SkillBattleIcon#2") != null);
            var review = (BattleReviewViewModel)BattleManager.Instance.battleViewModel;
            var (kaede, enemy) = (review.Heroes.Single(), review.HeroesEnemy.Single());
            Assert.Equal(2901, kaede.Hero.MasterId);

            // The skills can be picked once the fight has started, as the input waits for it.
            for (int i = 0; i < 240; i++) TestSupport.Frame(TimeSpan.Zero);
            // Taps the second skill icon; Kaede goes to Attack with Blade Storm, then back to
            // Idle.
            Assert.True(EventSystem.Tap(Find("SkillBattleIcon#2")));
            Until(() => kaede.State == HeroBattleState.Attack);
            Assert.Equal("Blade Storm", kaede.SkillWillCast.MasterSkill.Name);
            Until(() => kaede.State == HeroBattleState.Idle);
            // The enemy's HP is still its total: the review's cast does no harm.
            Assert.Equal(enemy.GetTotalHP(), (int)enemy.CurrentHP);

            // Exit publishes UnloadBattleLayerCommand.
            var left = HeroGame.Published<UnloadBattleLayerCommand>(() => Tap("BattleReview/UI/BtnExit"));
            Assert.NotNull(left);
        }

        [Fact]
        public void AReviewsPickOfAHeroThatCannotActLeavesTheNextPickFreeToCast()
        {
            Open(typeof(HeroListViewModel));
            Hold("HeroBox/HeroScrollView/Content/HeroIcon#13");
            Tap("PopupHeroDetail/PanelButtons/ButtonReview");
            Until(() => Find("SkillBattleIcon#2") != null);
            var review = (BattleReviewViewModel)BattleManager.Instance.battleViewModel;
            var kaede = review.Heroes.Single();
            for (int i = 0; i < 240; i++) TestSupport.Frame(TimeSpan.Zero);

            // While a summon stands in Kaede's place she cannot act: her pick is not taken.
            kaede.CanUse = false;
            Assert.True(EventSystem.Tap(Find("SkillBattleIcon#2")));
            for (int i = 0; i < 30; i++) TestSupport.Frame(TimeSpan.Zero);
            Assert.Equal(HeroBattleState.Idle, kaede.State);
            kaede.CanUse = true;
            ButtonCommon.Reset();
            Assert.True(EventSystem.Tap(Find("SkillBattleIcon#2")));
            Until(() => kaede.State == HeroBattleState.Attack);
            Assert.Equal("Blade Storm", kaede.SkillWillCast.MasterSkill.Name);
        }

        [Fact]
        public void TheReplayListShowsTheStoredReplaysPlaysTheOneChosenAndCloses()
        {
            // One stored replay, 2950: the Player with two heroes against Sora with one.
            SocialSupport.PutUser(@"{ ""UserBattleReplay"": { ""2950"": { ""_id"": 2950, ""sessionId"": 1, ""seed"": 7, ""result"": 1, ""operations"": [],
                ""userInfo1"": { ""_id"": 1, ""nickname"": ""Player"" }, ""userInfo2"": { ""_id"": 2, ""nickname"": ""Sora"" },
                ""team1"": { ""heroesSlot"": [ { ""hero"": { ""masterId"": 2901, ""level"": 5, ""rarity"": 1 }, ""slotIndex"": 1 }, { ""hero"": { ""masterId"": 2902, ""level"": 5, ""rarity"": 1 }, ""slotIndex"": 2 } ] },
                ""team2"": { ""heroesSlot"": [ { ""hero"": { ""masterId"": 2903, ""level"": 3, ""rarity"": 2 }, ""slotIndex"": 1 } ] } } } }");
            var replays = MVVMKernelExtensions.CreateViewModel<ReplayBattleViewModel>();
            replays.ExecuteLoadReplayBattle();
            var replay = replays.Replays.Single();
            // Loading lists it with both names, two hero icons and one enemy icon.
            Assert.Equal(("Player", "Sora", 2, 1), (replay.Username1, replay.Username2, replay.HeroesIcon.Count, replay.HeroesEnemyIcon.Count));

            // Going to it publishes LoadBattleLayerCommand, and the battle input holds replay
            // 2950.
            var play = HeroGame.Published<LoadBattleLayerCommand>(() => replay.ExecuteGoToBattleReplay());
            Assert.NotNull(play);
            Assert.Equal(2950, ((BattleReplayInputData)BattleManager.Instance.BattleInputData).UserBattleReplay.Id);
            // Closing publishes ClosePopupCommand for ReplayBattleViewModel.
            var close = HeroGame.Published<ClosePopupCommand>(() => replays.ExecuteCloseReplayBattle());
            Assert.Equal(typeof(ReplayBattleViewModel), close.ContentType);
        }
    }
}
