/*
 * Runs each battle type's start and end against the game's services, on either a full HeroGame or
 * a SocialSupport server object with masters and user rows put in by hand. Requests are answered
 * from canned sub-command bodies. Published kernel commands are caught through HeroGame.Published
 * or Watch, and their view-model callbacks are invoked directly rather than through a screen. The
 * BattleManager singleton carries the input data that each start writes and each assertion reads,
 * so the tests run in the Engine collection, which keeps them from running in parallel with one
 * another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The battle types besides the campaign's and the dungeon's, each from its start to its end
    // request: the castle tower (its current floor's detail, the deck, the finish answer), castle
    // rush (the play answered, the battle's input, the points of the result), the arena's battle
    // with a friend (the fight answered, both teams in the battle), the raid's start; and the rules
    // they rest on (every mission and stage offered loads, a hero past the level cap stands at her
    // over-limit health).
    [Collection("Engine")]
    public class BattleTypeTests
    {
        /// <summary>
        /// The tower's detail is read twice from the same tower view model, once before the finish
        /// answer and once after. The second read shows that the answer's floor change is picked
        /// up.
        /// </summary>
        [Fact]
        public void TheTowersDetailShowsTheFirstOpenFloorNotClearedAndStartOpensTheTowersDeckAtItsStamina()
        {
            using (new HeroGame())
            {
                var tower = MVVMKernelExtensions.CreateViewModel<CastleTowerViewModel>();
                var detail = ShowTowerDetail(tower);
                Assert.Equal("Stage 2", detail.Stage.Master.Name);

                // Published runs the action and returns the OpenScreenCommand it publishes.
                // OnCreatedViewModel is then invoked on a fresh view model, as the screen layer
                // would do, after which the deck shows a stamina of 1.
                var deck = HeroGame.Published<OpenScreenCommand>(() => detail.ExecutePrapareToTowerBattle());
                Assert.Equal(typeof(HeroBattleDeckPrepareViewModel), deck.ContentType);
                var prepare = MVVMKernelExtensions.CreateViewModel<HeroBattleDeckPrepareViewModel>();
                deck.OnCreatedViewModel(prepare);
                Assert.Equal(1, prepare.Stamina);
                // Starting the tower writes the battle input into the BattleManager singleton and
                // selects the tower's deck type on the deck service. Both are read from there, not
                // from the detail.
                var input = Assert.IsType<BattleCastleTowerInputData>(BattleManager.Instance.BattleInputData);
                Assert.Equal(BattleType.BattleCastleTower, input.BattleType);
                Assert.Same(detail.Stage, input.UserTowerStage);
                Assert.Equal(MasterBattleType.BattleCastleTower, Service<UserBattleDeckService>.Instance.CurrentBattleType);

                // The finish answer clears floor 2 and opens floor 3, which the detail shows next.
                HeroGame.Answer("ADVENTURE_TOWER_FINISH");
                Assert.Equal("Stage 3", ShowTowerDetail(tower).Stage.Master.Name);
            }
        }

        [Fact]
        public void TheTowersFinishAnswerIsTheRewardOfTheWinAndTheFloorIsCleared()
        {
            // The finish answer carries both the new money row and the cleared floor row as
            // insertOrUpdateMap entries, so gold and the floor both change through the user
            // context.
            using (var game = new SocialSupport(("ADVENTURE_TOWER_FINISH", @"{ ""userContext"": { ""insertOrUpdateMap"": {
                    ""UserMoney"": { ""1"": { ""_id"": 1, ""gold"": 1200 } },
                    ""UserTowerStage"": { ""2802"": { ""_id"": 2802, ""masterId"": 2801, ""isOpen"": true, ""isClear"": true, ""playedTimes"": 1 } } }, ""deleteMap"": {} } }")))
            {
                game.Login();
                SocialSupport.PutMaster(
                    @"{ ""type"": ""MasterCastleTower"", ""data"": { ""id"": 1, ""Stages"": [ 2801 ], ""WeakerDatas"": [] } }",
                    @"{ ""type"": ""MasterCastleStage"", ""data"": { ""id"": 2801, ""Name"": ""Stage 2"", ""Exp"": 10, ""Waves"": [], ""DropRewards"": [], ""DropRewards2"": [], ""DropRewards3"": [], ""DropRewards4"": [] } }");
                // Starting gold is 1000 and the answer sets it to 1200, so the gold reward
                // expected below is the difference, 200.
                SocialSupport.PutUser(@"{ ""UserMoney"": { ""1"": { ""_id"": 1, ""gold"": 1000 } },
                    ""UserTowerStage"": { ""2802"": { ""_id"": 2802, ""masterId"": 2801, ""isOpen"": true, ""isClear"": false } } }");
                // Only floor 2802 exists, and it is open and not cleared, so it is the floor
                // returned here.
                var floor = Service<TowerService>.Instance.GetOpenUnClearTowerStage();
                var result = new BattleCastleTowerResultData { UserTowerStage = floor, MasterCastleStage = floor.Master, BattleResult = BattleResult.Win };

                bool done = false;
                // SaveBattleCastleTower completes through its callback, so frames are run until
                // the callback fires.
                Service<BattleService>.Instance.SaveBattleCastleTower(result, () => done = true);
                TestSupport.RunUntil(() => done);

                // Exp comes from the stage master's Exp of 10. The reward value is an object,
                // hence the conversion before comparing it with 200.
                Assert.Equal(10, result.Exp);
                Assert.Contains(result.Rewards, r => r.Type == RewardType.Gold && Convert.ToInt64(r.Reward) == 200);
                Assert.True(Service<TowerService>.Instance.GetOrCreateUserTowerStage(2801).IsClear);
                Assert.Null(Service<TowerService>.Instance.GetOpenUnClearTowerStage());
            }
        }

        [Fact]
        public void ARushBattleStartsOnItsPlayWithTheDaysEndTheGuildsDifficultyAndBestScoreAndItsResultSendsTheDifficultysPoints()
        {
            // The member board answer puts Player at 1200 and Aria at 4200, and the battle input
            // is expected to carry Aria's entry.
            using (var game = new SocialSupport(("CASTLE_RUSH_PLAY", "{}"), ("CASTLE_RUSH_SUBMIT_RESULT", @"{ ""guildScore"": 5180 }"),
                ("CASTLE_RUSH_GET_MEMBER_BOARD", @"{ ""rankingBoard"": [ { ""name"": ""Player"", ""score"": 1200, ""userId"": 1 }, { ""name"": ""Aria"", ""score"": 4200, ""userId"": 2 } ] }")))
            {
                game.Login();
                Kernel(typeof(DeckSubSystemLoader), typeof(CastleRushSubSystemLoader));
                PutRush("23:59:59");
                var rush = Service<CastleRushService>.Instance;
                // JoinedTime 1 is under the three free plays PutRush sets, so the play needs no
                // rubies. Normal is the difficulty read back from the input and sent with the
                // result.
                rush.CastleRushInfo = new CastleRushInfo { JoinedTime = 1, Difficulty = CastleRushDifficulty.Normal };
                rush.StartBattle(DataService<long, MasterData>.Instance.Get<MasterRushStage>(2801));
                var prepare = MVVMKernelExtensions.CreateViewModel<HeroBattleDeckPrepareViewModel>();
                prepare.ExecuteLoadBattlePrepare();
                prepare.Loading = false;

                var seen = new List<object>();
                // Each Watch records events only while its using block holds the subscription. The
                // confirm, popup and battle-layer commands are therefore added to seen in the
                // order the start publishes them.
                using (Watch<OpenConfirmPopupCommand>(seen))
                using (Watch<OpenPopupCommand>(seen))
                using (Watch<LoadBattleLayerCommand>(seen))
                {
                    // One hero of five: the game asks first.
                    prepare.ExecuteStartBattle();
                    // The confirm's yes callback is what lets the start go on to the rush's top
                    // popup.
                    seen.OfType<OpenConfirmPopupCommand>().Single().CallbackYes();
                    TestSupport.RunUntil(() => seen.OfType<OpenPopupCommand>().Any());
                    var top = seen.OfType<OpenPopupCommand>().Single();
                    Assert.Equal(typeof(CastleRushTopPopupViewModel), top.ContentType);
                    var topPopup = MVVMKernelExtensions.CreateViewModel<CastleRushTopPopupViewModel>();
                    // AfterShow binds the command to a fresh popup view model. Calling
                    // MoveOutSuccess by hand stands in for the popup's move-out finishing, after
                    // which the battle-layer load is published.
                    top.AfterShow(topPopup);
                    Assert.False(topPopup.IsMoveIn);
                    topPopup.MoveOutSuccess();
                    TestSupport.RunUntil(() => seen.OfType<LoadBattleLayerCommand>().Any());
                }

                var input = (BattleCastleRushInputData)BattleManager.Instance.BattleInputData;
                Assert.Equal(rush.GetEndBattleTime(), input.EndBattleTime);
                Assert.InRange(input.StartBattleTime, 1, input.EndBattleTime);
                Assert.Equal(CastleRushDifficulty.Normal, input.CastleRushDifficulty);
                Assert.Equal("Aria", input.CastleRushMemberRankInfo.Name);
                // Deck 2950 is the rush deck that PutRush writes as the user's only battle deck.
                Assert.Equal(2950, input.UserDeck.Id);

                bool saved = false;
                // The result passes on the input's difficulty and start time. Damage 180 is the
                // only figure the test picks itself.
                var result = new BattleCastleRushResultData { CastleRushDifficulty = input.CastleRushDifficulty, Damage = 180, StartTime = input.StartBattleTime };
                // The third callback fails the test, so the save must take the saved path and not
                // the home path.
                Service<BattleService>.Instance.SaveBattleCastleRush(result, () => saved = true, () => Assert.Fail("home"));
                TestSupport.RunUntil(() => saved);
                // The difficulty's points arrive as a single mail. The expected 20 is the
                // CRPByJoin Number that PutRush lists for Difficulty 1, the entry Normal is
                // expected to match.
                var mail = DataService<long, UserData>.Instance.GetAll<UserMail>().Single(m => m.Reward.Type == RewardType.CastleRushPoint);
                Assert.Equal(20, mail.Reward.Number);
            }
        }

        // A rush play is free while the day's plays last; past them it costs rubies, asked first;
        // after the day's end of play none starts, and the game says so.
        [Theory]
        [InlineData("23:59:59", 1, null)]
        [InlineData("23:59:59", 3, "ruby")]
        [InlineData("00:00", 1, "CASTLE_RUSH_OUT_OF_TIME")]
        public void ARushPlayIsFreeForTheDaysPlaysThenCostsRubiesAndNoneStartsAfterTheDaysEnd(string endPlayTime, int joined, string answer)
        {
            using (var game = new SocialSupport(("CASTLE_RUSH_PLAY", "{}")))
            {
                game.Login();
                SocialSupport.AddSimpleLayer();
                Kernel(typeof(CastleRushSubSystemLoader), typeof(ShopSubSystemLoader));
                // With MaxPlayPerDay 3, joined 1 is still free while joined 3 has used up the
                // day's plays. An EndPlayTime of 23:59:59 keeps play open, and 00:00 ends it at
                // once.
                PutRush(endPlayTime);
                Service<CastleRushService>.Instance.CastleRushInfo = new CastleRushInfo { JoinedTime = joined };

                var seen = new List<object>();
                using (Watch<OpenPopupCommand>(seen))
                {
                    new StartBattleByRubyAction { MasterBattleType = MasterBattleType.BattleCastleRush }.Execute();
                    // The wait stops at the first popup or the first message, and the three cases
                    // are told apart by which of the two appeared.
                    TestSupport.RunUntil(() => seen.Count > 0 || SocialSupport.Message() != null);
                }
                var popup = seen.OfType<OpenPopupCommand>().SingleOrDefault();
                if (answer == null)
                {
                    Assert.Equal(typeof(CastleRushTopPopupViewModel), popup.ContentType);
                }
                else if (answer == "ruby")
                {
                    Assert.Equal(typeof(PopupRequestMoneyViewModel), popup.ContentType);
                    var ask = MVVMKernelExtensions.CreateViewModel<PopupRequestMoneyViewModel>();
                    popup.AfterShow(ask);
                    // The rubies asked for equal PlayMoreRubyPrice, 50.
                    Assert.Equal(50, ask.Number);
                }
                else
                {
                    // Past the end of play nothing is opened, and the message is the localized
                    // text of the case's key.
                    Assert.Null(popup);
                    Assert.Equal(Localize.Get(answer), SocialSupport.Message());
                }
            }
        }

        // A friend's attack: her arena deck answered opens the battle's deck at no cost, with her
        // team as the enemy; an answer with no heroes has no one to fight, and the game says so.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AFriendsAttackOpensTheArenaDeckAgainstHerTeamOrSaysThereIsNoOneToFight(bool hasHeroes)
        {
            // The shipped data file is parsed and written back to JSON so the server object
            // answers with it. The no-hero case swaps in a body whose hero list is empty.
            var fight = MiniJSON.Json.Serialize(HeroGame.DataFile("ARENA_FIGHT_WITH_FRIEND"));
            if (!hasHeroes) fight = @"{ ""userHeroes"": [] }";
            using (var game = new SocialSupport(("ARENA_FIGHT_WITH_FRIEND", fight)))
            {
                game.Login();
                SocialSupport.AddSimpleLayer();
                Kernel();
                var seen = new List<object>();
                using (Watch<OpenScreenCommand>(seen))
                {
                    // Attack ends in either an OpenScreenCommand or a message, and the wait stops
                    // at whichever comes first.
                    Service<UserFriendService>.Instance.Attack(2601);
                    TestSupport.RunUntil(() => seen.Count > 0 || SocialSupport.Message() != null);
                }
                if (!hasHeroes)
                {
                    Assert.Empty(seen);
                    Assert.Equal(Localize.Get("NOT_FOUND_ENEMY_TO_PVP"), SocialSupport.Message());
                    return;
                }
                Assert.Equal(typeof(HeroBattleDeckPrepareViewModel), ((OpenScreenCommand)seen.Single()).ContentType);
                // The friend battle type is selected on the deck service. The input in the
                // BattleManager singleton carries the friend as the second player and her deck,
                // 2960, as the enemy deck.
                Assert.Equal(MasterBattleType.BattleArenaFriend, Service<UserBattleDeckService>.Instance.CurrentBattleType);
                var input = Assert.IsType<BattleArenaFriendInputData>(BattleManager.Instance.BattleInputData);
                Assert.Equal("Aria", input.PlayerArena2.UserInfo.Nickname);
                Assert.Equal(2960, input.EnemyPvp.OpponentDeck.Id);
            }
        }

        [Fact]
        public void TheArenaBattleWithAFriendHasBothTeamsStandingBeforeItsFirstMoves()
        {
            using (new HeroGame())
            {
                // The friend answer is parsed directly, with no request. The battle is then built
                // in the same order AssertLoads uses: input, battle type, PlayBattle with that
                // type's deck, view model, then InitBattle.
                var response = new FightResponse();
                response.ParseData(HeroGame.DataFile("ARENA_FIGHT_WITH_FRIEND"));
                BattleManager.Instance.InputBattleArenaFriend(response);
                Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleArenaFriend;
                BattleManager.Instance.PlayBattle(Service<UserBattleDeckService>.Instance.GetUserDeckByBattleTypeAndIndex(MasterBattleType.BattleArenaFriend));
                BattleManager.Instance.CreateBattleViewModel();
                var battle = Assert.IsType<BattleArenaFriendViewModel>(BattleManager.Instance.battleViewModel);

                battle.InitBattle();

                // Heroes 2901 and 2902 form the user's side and 2903 the friend's. AllHeroes
                // counts both sides, giving three.
                Assert.Equal(new long[] { 2901, 2902 }, battle.Heroes.Select(h => h.Hero.MasterId));
                Assert.Equal(new long[] { 2903 }, battle.HeroesEnemy.Select(h => h.Hero.MasterId));
                Assert.Equal(3, battle.AllHeroes.Count);
            }
        }

        // Every mission the map offers (each chapter's Easy, Normal and Hard) and every stage the
        // dungeons offer loads its battle: its backgrounds read, its teams stand.
        [Fact]
        public void EveryMissionAndDungeonStageTheScreensOfferLoadsItsBattle()
        {
            using (new HeroGame())
            {
                // Each mission is started at Easy with 0 as the last argument, whichever list it
                // came from. Each battle is built through AssertLoads before the next input
                // replaces it in the singleton.
                var data = DataService<long, MasterData>.Instance;
                var deck = Service<UserBattleDeckService>.Instance;
                foreach (var chapter in data.GetAll<MasterChapter>())
                    foreach (var mission in chapter.MissionsEasy.Concat(chapter.MissionsNormal).Concat(chapter.MissionsHard))
                    {
                        BattleManager.Instance.InputBattleCampaign(chapter, data.Get<MasterMission>(mission), DifficultyType.Easy, 0);
                        deck.CurrentBattleType = MasterBattleType.BattleCampaign;
                        AssertLoads(deck.GetUserDeckByBattleTypeAndIndex(MasterBattleType.BattleCampaign));
                    }
                foreach (var dungeon in data.GetAll<MasterDungeon>())
                    foreach (var stage in new[] { dungeon.EasyDungeon, dungeon.NormalDungeon, dungeon.HardDungeon }.Where(id => id != 0))
                    {
                        BattleManager.Instance.InputBattleDungeon(null, null, DifficultyType.Easy, data.Get<MasterDungeonStage>(stage));
                        deck.CurrentBattleType = MasterBattleType.BattleDungeon;
                        AssertLoads(deck.GetUserDeckByBattleTypeAndIndex(MasterBattleType.BattleDungeon));
                    }
            }
        }

        /// <summary>
        /// Builds the battle for this deck on whatever input BattleManager holds, in the order
        /// PlayBattle, CreateBattleViewModel, InitBattle. It then asserts that both sides have
        /// heroes.
        /// </summary>
        private static void AssertLoads(UserDeck deck)
        {
            BattleManager.Instance.PlayBattle(deck);
            BattleManager.Instance.CreateBattleViewModel();
            var battle = BattleManager.Instance.battleViewModel;
            battle.InitBattle();
            Assert.NotEmpty(battle.Heroes);
            Assert.NotEmpty(battle.HeroesEnemy);
        }

        // A friend's hero past the level cap (Aoi at 40, the cap 30) stands at her over-limit health,
        // above her capped maximum.
        [Fact]
        public void AFriendsHeroPastTheLevelCapStartsAtHerOverLimitHealth()
        {
            using (new HeroGame())
            {
                // Walks up from the test binary's folder until one holding tests/inputs is found,
                // then reads the friend-strong answer from there instead of the shipped data file.
                var dir = new System.IO.DirectoryInfo(AppContext.BaseDirectory);
                while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir.FullName, "tests", "inputs"))) dir = dir.Parent;
                var response = new FightResponse();
                response.ParseData(Parser.GetDict(System.IO.File.ReadAllText(System.IO.Path.Combine(dir.FullName, "tests", "inputs", "battle", "friend-strong", "subcmd", "ARENA_FIGHT_WITH_FRIEND.json"))));
                BattleManager.Instance.InputBattleArenaFriend(response);
                Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleArenaFriend;
                BattleManager.Instance.PlayBattle(Service<UserBattleDeckService>.Instance.GetUserDeckByBattleTypeAndIndex(MasterBattleType.BattleArenaFriend));
                BattleManager.Instance.CreateBattleViewModel();
                var battle = BattleManager.Instance.battleViewModel;
                battle.InitBattle();

                // Enemy heroes are picked by master id: 2903 is Aoi, expected at 1200 health, and
                // 2901 is expected at 900.
                var aoi = battle.HeroesEnemy.Single(h => h.Hero.MasterId == 2903);
                Assert.Equal(1200, (int)aoi.CurrentHP);
                Assert.Equal(900, (int)battle.HeroesEnemy.Single(h => h.Hero.MasterId == 2901).CurrentHP);
            }
        }

        // The raid's start: a stage past its time is refused with the game's message and no request;
        // one in its time is started by the server.
        [Fact]
        public void ARaidStagePastItsTimeIsRefusedAndOneInItsTimeStarts()
        {
            // RAID_START_BATTLE answers with an empty body. The stage's ExpiredTime is 60, and the
            // two starts below differ only in how long ago the stage was found.
            using (var game = new SocialSupport(("RAID_START_BATTLE", "{}")))
            {
                game.Login();
                SocialSupport.AddSimpleLayer();
                Kernel();
                SocialSupport.PutMaster(@"{ ""type"": ""MasterRaidStage"", ""data"": { ""id"": 2950, ""Name"": ""Dragon's den"", ""ExpiredTime"": 60 } }");
                long now = TimeUtil.CurrentTimeStamp();

                bool started = false;
                // Found two hours ago (2 * 3600000 ms), the stage is expected to be past its
                // ExpiredTime, so the action shows the out-of-time message instead of starting.
                new StartBattleRaidAction { UserRaidStage = new RaidStage { Id = 2950, FindOutTime = now - 2 * 3600000L } }.Execute(() => started = true);
                TestSupport.RunUntil(() => SocialSupport.Message() != null);
                Assert.Equal(Localize.Get("RAID_OUT_OF_TIME"), SocialSupport.Message());
                SocialSupport.CloseMessage();

                // Found just now, the stage is within its time, so the server is asked and the
                // callback sets started.
                new StartBattleRaidAction { UserRaidStage = new RaidStage { Id = 2950, FindOutTime = now } }.Execute(() => started = true);
                TestSupport.RunUntil(() => started);
            }
        }

        /// <summary>
        /// Captures the popup command the tower publishes and runs its BeforeShow on a fresh detail
        /// view model, after which the detail's stage is set. Each call gives a new detail, read
        /// from the current floors.
        /// </summary>
        private static CastleTowerDetailViewModel ShowTowerDetail(CastleTowerViewModel tower)
        {
            var popup = HeroGame.Published<OpenPopupCommand>(() => tower.ExecuteShowTowerDetail());
            Assert.Equal(typeof(CastleTowerDetailViewModel), popup.ContentType);
            var detail = MVVMKernelExtensions.CreateViewModel<CastleTowerDetailViewModel>();
            popup.BeforeShow(detail);
            return detail;
        }

        /// <summary>The rush's settings (its end of play that day, three free plays, 50 rubies more), its stage and the user's rush deck (Aoi).</summary>
        private static void PutRush(string endPlayTime)
        {
            // The resource master is put with empty lists alongside the rush masters. The user
            // rows give one hero, 2903, in slot 1 of the only deck, which is the short team that
            // makes the rush start ask for confirmation.
            SocialSupport.PutMaster(
                @"{ ""type"": ""MasterSettingRush"", ""data"": { ""id"": 1, ""StartPlayTime"": ""00:00"", ""EndPlayTime"": """ + endPlayTime + @""", ""ExtraTime"": 0, ""MaxPlayPerDay"": 3, ""PlayMoreRubyPrice"": 50,
                    ""CRPByJoin"": [ { ""Difficulty"": 0, ""Number"": 10 }, { ""Difficulty"": 1, ""Number"": 20 } ] } }",
                @"{ ""type"": ""MasterRushStage"", ""data"": { ""id"": 2801, ""Name"": ""Rush easy"", ""Waves"": [] } }",
                @"{ ""type"": ""MasterSettingResource"", ""data"": { ""id"": 1, ""Images"": [], ""Bundles"": [], ""Sounds"": [], ""SoundEffects"": [] } }");
            // Battle deck 2950 lists deck 2950 as its only user deck, and free rubies start at
            // 100.
            SocialSupport.PutUser(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""nickname"": ""Player"", ""level"": 1 } },
                ""UserMoney"": { ""1"": { ""_id"": 1, ""gold"": 1000, ""freeRuby"": 100 } },
                ""UserHero"": { ""2903"": { ""_id"": 2903, ""masterId"": 2903, ""level"": 3 } },
                ""UserDeck"": { ""2950"": { ""_id"": 2950, ""userHeroIdList"": [ { ""userHeroId"": 2903, ""masterHeroId"": 2903, ""slotIndex"": 1 } ] } },
                ""UserBattleDeck"": { ""2950"": { ""_id"": 2950, ""type"": 5, ""userDecks"": [ 2950 ] } } }");
        }

        /// <summary>The kernel with these loaders, as the common scene holds them.</summary>
        private static void Kernel(params Type[] loaders)
        {
            // Each call builds a new kernel object, adds the loaders as components, and waits
            // until the kernel reports that it is loaded.
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            foreach (var loader in loaders)
                kernel.AddComponent(loader);
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
        }

        /// <summary>Keeps each event of type T published until disposed.</summary>
        private static IDisposable Watch<T>(List<object> seen)
        {
            // Subscribe returns the subscription, and disposing it stops further events from being
            // added to seen.
            return uFrameKernel.EventAggregator.GetEvent<T>().Subscribe(e => seen.Add(e));
        }
    }
}
