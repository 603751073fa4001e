using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The arena screen through its controller, as the common scene's layers open it, with every
    // loader and the server stand-in's arena answers: it opens on its session, its countdown and the
    // user's standing; its pool sorts and refreshes, its ranking pages on; its rewards popup and a
    // claim; a battle against the opponent the arena matches, through the arena's deck and battle
    // (the battle scene as the Player builds it) to its win or lose popup and back; out of session.
    [Collection("Engine")]
    public class ArenaTests
    {
        private static readonly string[] ArenaAnswers = { "ARENA_GET_CURRENT_SESSION", "ARENA_GET_ARENA_INFO", "ARENA_CHECK_REWARD",
            "ARENA_LEADER_BOARD", "ARENA_MATCHING", "ARENA_GET_REWARD", "ARENA_FINISHED_BATTLE" };

        [Fact]
        public void TheArenaOpensOnItsSessionItsCountdownTheUsersStandingAndThePool()
        {
            using (new ArenaGame())
            {
                var opening = TimeHelper.CurrentTimeStamp();
                var arena = OpenArena();

                Assert.Same(arena.CurrentArenaSession, Service<ArenaService>.Instance.CurrentArenaSession);
                Assert.False(arena.CurrentArenaSession.IsOutOfSession);
                Assert.False(arena.InvertCountdown);
                Assert.Equal(4102444800000m, arena.EndTime);
                // Counted down from the opening: at most the seconds left when it began.
                Assert.InRange(arena.CurrentTimeArena, (4102444800000 - TimeHelper.CurrentTimeStamp()) / 1000 - 5, (4102444800000 - opening) / 1000);
                var user = arena.CurrentInfo;
                Assert.Equal(("Player", 1200, 12, "Bronze II"), (user.NickName, user.ArenaPoint, user.ArenaRank, user.ArenaMedal.Name));
                Assert.True(arena.IsUnlockRewardButton);
                Assert.Equal(5, arena.ArenaKey);
                Assert.Equal(new[] { "Aria", "Boro", "Chika" }, arena.RankList.Select(x => x.NickName));
                // The arena's tutorial is told the arena is shown.
                Assert.True(TutorialTriggers.HasAndRemove(TutorialTrigger.ShowArenaScreen));
                // A row for each player and the user's own standing.
                Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<UserInfoCommonItemView>().Count(v => v.gameObject.activeInHierarchy));
            }
        }

        [Fact]
        public void ThePoolSortsByPointsAndRefreshesAndTheRankingPagesOnFromItsOwnTab()
        {
            using (new ArenaGame())
            {
                var arena = OpenArena();
                arena.ExecuteSortArenaPool();
                TestSupport.RunUntil(() => Names(arena) == "Boro Aria Chika");
                arena.ExecuteRefreshArenaPool();
                TestSupport.RunUntil(() => Names(arena) == "Aria Boro Chika");

                // The pool has no pages.
                arena.Execute(new OnChangePageIndexCommand());
                Assert.Equal(0, arena.CurrentPage);

                arena.ExecuteOnArenaTabChange(ArenaTabType.Rank);
                TestSupport.RunUntil(() => arena.IsShowPageNavigate && arena.RankList.Count == 3);
                Assert.Equal(ArenaRewardsType.Ranking, arena.ArenaRewardsType);
                arena.Execute(new OnChangePageIndexCommand());
                TestSupport.RunUntil(() => Ranks(arena) == "51 52 53");
                Assert.Equal(1, arena.CurrentPage);

                // The ranking isn't sorted by the pool's sort.
                arena.ExecuteSortArenaPool();
                for (int i = 0; i < 5; i++) EngineLoop.RunFrame();
                Assert.Equal("Aria Boro Chika", Names(arena));
            }
        }

        [Fact]
        public void TheRankingsLastPageIsFollowedByItsFirst()
        {
            using (new ArenaGame())
            {
                var arena = OpenArena();
                arena.ExecuteOnArenaTabChange(ArenaTabType.Rank);
                for (int page = 1; page <= GameDefine.ARENA_LEADERBOARD_PAGE; page++)
                {
                    arena.Execute(new OnChangePageIndexCommand());
                    Assert.Equal(page % GameDefine.ARENA_LEADERBOARD_PAGE, arena.CurrentPage);
                }
                TestSupport.RunUntil(() => Ranks(arena) == "1 2 3");
            }
        }

        [Fact]
        public void TheRewardsPopupListsTheGradesRewardsAndAClaimShowsTheGradeAndThePackagesReceived()
        {
            using (new ArenaGame())
            {
                var arena = OpenArena();
                arena.ExecuteOnOpenPopupRewards();
                TestSupport.RunUntil(() => CommonScene.Shown<PopupArenaRewardsViewBase>() != null);
                var rewards = CommonScene.Shown<PopupArenaRewardsViewBase>().PopupArenaRewards;
                Assert.Equal(ArenaRewardsType.Grade, rewards.Type);
                Assert.Equal(new[] { (0, 10, 0), (1000, 20, 5) }, rewards.Rewards.Select(x => (x.PointRequest, x.Ruby, x.Topaz)));
                Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ArenaRewardItemView>().Length);
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());

                arena.ExecuteOnGetReward();
                TestSupport.RunUntil(() => CommonScene.Shown<PopupArenaClaimRewardView>() != null);
                var claim = CommonScene.Shown<PopupArenaClaimRewardView>();
                Assert.Equal(("Bronze II", "Bronze II rubies and topaz / Top 10 rubies"), (claim.txtTitle.text, claim.txtContent.text.Replace("\n", " / ")));
                Assert.Equal(220, Service<UserMoneyService>.Instance.GetUserMoney().FreeRuby);
                Assert.False(arena.IsUnlockRewardButton);
            }
        }

        // The ranking's rewards go with the ranking's tab (the popup shown before shows them in place
        // of the grades'); with no reward waiting, a claim asks nothing and the game says so.
        [Fact]
        public void TheRankingTabsRewardsAreTheRankingsAndAClaimWithNoRewardWaitingIsRefused()
        {
            using (new ArenaGame(("ARENA_CHECK_REWARD", @"{ ""hasReward"": false }")))
            {
                var arena = OpenArena();
                arena.ExecuteOnOpenPopupRewards();
                TestSupport.RunUntil(() => CommonScene.Shown<PopupArenaRewardsViewBase>() != null);
                var grades = CommonScene.Shown<PopupArenaRewardsViewBase>().PopupArenaRewards;
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
                TestSupport.RunUntil(() => !grades.Visible);
                arena.ExecuteOnArenaTabChange(ArenaTabType.Rank);
                arena.ExecuteOnOpenPopupRewards();
                TestSupport.RunUntil(() => CommonScene.Shown<PopupArenaRewardsViewBase>() != null);
                var rewards = CommonScene.Shown<PopupArenaRewardsViewBase>().PopupArenaRewards;
                TestSupport.RunUntil(() => rewards.Type == ArenaRewardsType.Ranking);
                Assert.Equal(new[] { (1000, 100, 0), (500, 0, 30) }, rewards.Rewards.Select(x => (x.PointRequest, x.Ruby, x.Topaz)));
                Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ArenaRewardItemView>().Count(v => v.gameObject.activeInHierarchy));
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());

                arena.ExecuteOnGetReward();
                TestSupport.RunUntil(() => SocialSupport.Message() != null);
                Assert.Equal("RECEIVE_REWARD_FAIL", SocialSupport.Message());
                for (int i = 0; i < 30; i++) EngineLoop.RunFrame();
                Assert.Null(CommonScene.Shown<PopupArenaClaimRewardView>());
                Assert.Equal(100, Service<UserMoneyService>.Instance.GetUserMoney().FreeRuby);
            }
        }

        [Fact]
        public void ABattleAgainstTheMatchedOpponentGoesThroughTheArenasDeckToTheWinWithItsResultAndBackToTheArena()
        {
            using (new ArenaGame())
            {
                var arena = OpenArena();
                arena.ExecuteGotoArenaBattle();
                BattleJobTests.Until(() => CommonScene.Shown<HeroBattleDeckPrepareView>() != null);
                Assert.Equal(1, CommonScene.Shown<HeroBattleDeckPrepareView>().HeroBattleDeckPrepare.Stamina);
                var input = Assert.IsType<BattleArenaInputData>(BattleManager.Instance.BattleInputData);
                Assert.Equal((BattleType.BattlePVP, "Player", "Aria"), (input.BattleType, input.PlayerArena1.UserInfo.Nickname, input.PlayerArena2.UserInfo.Nickname));

                BattleJobTests.Tap("HeroBattleDeckPrepare/BattlePrepareButton");
                BattleJobTests.Tap("ConfirmPopupSystem/YesButton");
                BattleJobTests.Tap("BattlePVP/UI/ButtonX2");
                BattleJobTests.Until(() => BattleJobTests.Find("BattleArenaWinView/Box") != null && BattleJobTests.Text("BattleArenaWinView/LbScore") != string.Empty);
                Assert.Equal(("1217(17)", "5"), (BattleJobTests.Text("BattleArenaWinView/LbScore"), BattleJobTests.Text("BattleArenaWinView/LbBonusHonor")));

                BattleJobTests.Tap("BattleArenaWinView/Box");
                BattleJobTests.Until(() => CommonScene.Shown<ArenaView>() != null && CommonScene.Shown<ArenaView>().Arena.RankList.Count == 3);
            }
        }

        [Fact]
        public void ABattleLostToAStrongerOpponentShowsTheLosePopupWithItsResultAndItsBackGoesToTheArena()
        {
            var strong = @"{ ""userPlayerArena"": { ""userInfo"": { ""_id"": 2602, ""nickname"": ""Boro"" }, ""userArena"": { ""point"": 1480 } },
                ""userDeck"": { ""_id"": 2961, ""userHeroIdList"": [ { ""userHeroId"": 2961, ""masterHeroId"": 2901, ""slotIndex"": 1 }, { ""userHeroId"": 2963, ""masterHeroId"": 2903, ""slotIndex"": 3 } ], ""userFormationId"": 2960 },
                ""userHeroes"": [ { ""_id"": 2961, ""masterId"": 2901, ""level"": 30, ""rarity"": 1, ""maxLevel"": 30 }, { ""_id"": 2963, ""masterId"": 2903, ""level"": 40, ""rarity"": 2, ""maxLevel"": 40 } ],
                ""userEquips"": [], ""userFormation"": [ { ""_id"": 2960, ""masterId"": 2901, ""level"": 1 } ] }";
            using (new ArenaGame(("ARENA_MATCHING", strong), ("ARENA_FINISHED_BATTLE", @"{ ""userPlayerArena"": { ""userArena"": { ""point"": 1185 } }, ""point"": -15, ""honor"": 1 }")))
            {
                OpenArena().ExecuteGotoArenaBattle();
                BattleJobTests.Tap("HeroBattleDeckPrepare/BattlePrepareButton");
                BattleJobTests.Tap("ConfirmPopupSystem/YesButton");
                BattleJobTests.Tap("BattlePVP/UI/ButtonX2");
                BattleJobTests.Until(() => BattleJobTests.Find("BattleArenaLoseView/LbScore") != null && BattleJobTests.Text("BattleArenaLoseView/LbScore") != string.Empty);
                Assert.Equal(("1185(-15)", "1"), (BattleJobTests.Text("BattleArenaLoseView/LbScore"), BattleJobTests.Text("BattleArenaLoseView/LbBonusHonor")));

                // Its back closes it, and the battle is left for the arena.
                var opened = BattleJobTests.Opened(() => BattleJobTests.Tap("BattleArenaLoseView/ButtonBack"));
                Assert.Equal(typeof(ArenaViewModel), opened.ContentType);
                Assert.Null(BattleJobTests.Find("BattleArenaLoseView"));
            }
        }

        [Fact]
        public void AMatchWithNoOneToFightIsSaidAndOpensNoDeck()
        {
            using (new ArenaGame(("ARENA_MATCHING", @"{ ""userHeroes"": [] }")))
            {
                OpenArena().ExecuteGotoArenaBattle();
                TestSupport.RunUntil(() => SocialSupport.Message() != null);
                Assert.Equal("NOT_FOUND_ENEMY_TO_PVP", SocialSupport.Message());
                Assert.Null(CommonScene.Shown<HeroBattleDeckPrepareView>());
            }
        }

        // Out of session: the session over, the next one's start is counted down to, and a battle is
        // refused with the game's message before any match is asked for.
        [Fact]
        public void OutOfSessionTheArenaCountsDownToTheNextSessionAndRefusesABattle()
        {
            using (new ArenaGame(Session(1700000000000, 1700600000000), ("ARENA_GET_NEXT_SESSION", @"{ ""session"": { ""_id"": 2, ""start"": 4102444800000, ""end"": 4103049600000 } }"),
                ("ARENA_MATCHING", @"{ ""userHeroes"": [] }")))
            {
                var arena = OpenArena();
                TestSupport.RunUntil(() => arena.EndTime != 0);
                Assert.True(arena.InvertCountdown);
                Assert.Equal(4102444800000m, arena.EndTime);
                Assert.True(Service<ArenaService>.Instance.CurrentArenaSession.IsOutOfSession);

                arena.ExecuteGotoArenaBattle();
                TestSupport.RunUntil(() => SocialSupport.Message() != null);
                Assert.Equal("Arena_Out_Of_Session", SocialSupport.Message());
            }
        }

        [Fact]
        public void WithNoSessionNorANextOneTheArenaHasNoSessionAndSaysSoToTheTutorial()
        {
            using (new ArenaGame(("ARENA_GET_CURRENT_SESSION", "{}")))
            {
                bool notFound = false;
                EventNotifier<TutorialEvent>.Instance.Listen(TutorialEventType.ArenaSessionNotFound, () => notFound = true);
                var arena = OpenArena();
                TestSupport.RunUntil(() => notFound);
                Assert.Null(arena.CurrentArenaSession);
                Assert.Null(Service<ArenaService>.Instance.CurrentArenaSession);
                Assert.Equal(0L, arena.CurrentTimeArena);
            }
        }

        // The countdown's end asks for the session again, a second later; when the answer has not
        // moved on, at most MaxRetry times while the screen is open.
        [Fact]
        public void AtTheCountdownsEndTheSessionIsAskedAgainAtMostMaxRetryTimes()
        {
            long now = TimeHelper.CurrentTimeStamp();
            using (new ArenaGame(Session(now - 60000, now + 6000), ("ARENA_GET_NEXT_SESSION", @"{ ""session"": { ""_id"": 2, ""start"": " + (now - 1000) + @", ""end"": " + (now + 1000) + " } }")))
            {
                var arena = OpenArena();
                Assert.False(arena.InvertCountdown);
                // The session's times are the clock's and the retry's second is game time: the frames
                // go no faster than the clock, as on a device.
                BattleJobTests.Until(() => arena.NumberOfRetry == arena.MaxRetry && arena.InvertCountdown && arena.CurrentTimeArena == 0, 34);
                for (int i = 0; i < 120; i++) TestSupport.Frame(TimeSpan.FromMilliseconds(1));
                Assert.Equal(arena.MaxRetry, arena.NumberOfRetry);
                Assert.Null(arena.Cooldown);
            }
        }

        private static (string, string) Session(long start, long end)
        {
            return ("ARENA_GET_CURRENT_SESSION", @"{ ""session"": { ""_id"": 1, ""start"": " + start + @", ""end"": " + end + " } }");
        }

        private static string Names(ArenaViewModel arena)
        {
            return string.Join(" ", arena.RankList.Select(x => x.NickName));
        }

        private static string Ranks(ArenaViewModel arena)
        {
            return string.Join(" ", arena.RankList.Select(x => x.ArenaRank));
        }

        /// <summary>The arena screen opened as the challenge menu opens it, once its standing and list are in.</summary>
        private static ArenaViewModel OpenArena()
        {
            uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = typeof(ArenaViewModel) });
            TestSupport.RunUntil(() => CommonScene.Shown<ArenaView>() != null);
            var arena = CommonScene.Shown<ArenaView>().Arena;
            TestSupport.RunUntil(() => arena.CurrentInfo.NickName != null && arena.RankList.Count == 3);
            return arena;
        }

        // The common scene's layers, every loader and service with the stand-in's rows, its arena
        // answers (the shipped data files, or the given ones in their place) in process, the user
        // logged in, and the battle scene built as the Player builds it when the game loads it.
        private sealed class ArenaGame : IDisposable
        {
            private readonly SocialSupport _server;
            private readonly HeroGame _game;

            public ArenaGame(params (string subCmd, string body)[] answers)
            {
                _server = new SocialSupport(ArenaAnswers.Where(name => answers.All(a => a.subCmd != name))
                    .Select(name => (name, MiniJSON.Json.Serialize(HeroGame.DataFile(name)))).Concat(answers).ToArray());
                _game = new HeroGame();
                CommonScene.Build();
                SocialSupport.AddSimpleLayer();
                _server.Login();
                EngineLoop.SceneLoading += BattleJobTests.BuildScene;
                BattleManager.Instance.IsStartingBattle = false;
            }

            public void Dispose()
            {
                EngineLoop.SceneLoading -= BattleJobTests.BuildScene;
                BattleManager.Instance.ClearCache();
                BattleManager.Instance.RemoveCurrentBattle();
                _game.Dispose();
                _server.Dispose();
            }
        }
    }
}
