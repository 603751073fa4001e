/*
 * Tests that drive the adventure menu, map and mission show-up against master and user data loaded
 * into a ModesGame. Each test gives the data first (Chapters, and in the second test more user
 * data), then starts the kernel with the common and adventure subsystem loaders, and only then
 * makes views from prefabs or view models with MVVMKernelExtensions.CreateViewModel. Checks go
 * either through the commands that Published catches around a tap or a command, or through the
 * state a view model holds after its load command has run.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The adventure: the menu's button opens the map; the map's missions take their state from the
    // master data and the user's cleared missions; only an open mission opens its show-up popup,
    // which lists each enemy of its waves once.
    [Collection("Engine")]
    public class AdventureMapTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts from a fresh game.
        /// </summary>
        private readonly ModesGame _game = new ModesGame();

        /// <summary>
        /// xUnit calls this after each test because the class is IDisposable, ending that test's
        /// game.
        /// </summary>
        public void Dispose() { _game.Dispose(); }

        /// <summary>
        /// The data both tests share. Chapter 2801 has easy missions 2801 and 2802 and normal
        /// missions 2805, 2806 and 2808. Chapter 2802 requires chapter 2801 and has easy missions
        /// 2803 and 2804 and normal missions 2807 and 2809. Each normal mission requires the one
        /// before it, in the chain 2805, 2806, 2808, 2807, 2809 across both chapters.
        /// </summary>
        private void Chapters()
        {
            // Wave 2801 names enemy 2801 twice, and wave 2802 holds the boss 2802; the show-up
            // count below rests on this.
            _game.Master(@"
{ ""type"": ""MasterWorld"", ""id"": 2801, ""data"": { ""id"": 2801, ""Chapters"": [ { ""ChapterId"": 2801 }, { ""ChapterId"": 2802 } ], ""WorldMapBackground"": [ 0 ] } },
{ ""type"": ""MasterChapter"", ""id"": 2801, ""data"": { ""id"": 2801, ""MissionsEasy"": [ 2801, 2802 ], ""MissionsNormal"": [ 2805, 2806, 2808 ], ""MissionsHard"": [] } },
{ ""type"": ""MasterChapter"", ""id"": 2802, ""data"": { ""id"": 2802, ""RequireChapter"": 2801, ""MissionsEasy"": [ 2803, 2804 ], ""MissionsNormal"": [ 2807, 2809 ], ""MissionsHard"": [] } },
{ ""type"": ""MasterMission"", ""id"": 2805, ""data"": { ""id"": 2805, ""Name"": ""Forest road"", ""Difficulty"": 1, ""Waves"": [ { ""WaveId"": 2801 } ] } },
{ ""type"": ""MasterMission"", ""id"": 2806, ""data"": { ""id"": 2806, ""Name"": ""Forest gate"", ""Difficulty"": 1, ""RequireMission"": 2805, ""FirstClearReward"": 2801, ""Waves"": [ { ""WaveId"": 2801 }, { ""WaveId"": 2802 } ] } },
{ ""type"": ""MasterMission"", ""id"": 2808, ""data"": { ""id"": 2808, ""Name"": ""Forest keep"", ""Difficulty"": 1, ""RequireMission"": 2806, ""Waves"": [ { ""WaveId"": 2802 } ] } },
{ ""type"": ""MasterMission"", ""id"": 2807, ""data"": { ""id"": 2807, ""Name"": ""River bank"", ""Difficulty"": 1, ""RequireMission"": 2808, ""Waves"": [ { ""WaveId"": 2801 } ] } },
{ ""type"": ""MasterMission"", ""id"": 2809, ""data"": { ""id"": 2809, ""Name"": ""River ford"", ""Difficulty"": 1, ""RequireMission"": 2807, ""Waves"": [ { ""WaveId"": 2801 } ] } },
{ ""type"": ""MasterWave"", ""id"": 2801, ""data"": { ""id"": 2801, ""Enemies"": [ { ""EnemyId"": 2801 }, { ""EnemyId"": 2801 } ] } },
{ ""type"": ""MasterWave"", ""id"": 2802, ""data"": { ""id"": 2802, ""Enemies"": [ { ""EnemyId"": 2802, ""IsBoss"": true } ] } },
{ ""type"": ""MasterEnemy"", ""id"": 2801, ""data"": { ""id"": 2801, ""Stats"": [ 2801 ] } },
{ ""type"": ""MasterEnemy"", ""id"": 2802, ""data"": { ""id"": 2802, ""Stats"": [ 2801 ] } },
{ ""type"": ""MasterEnemyStat"", ""id"": 2801, ""data"": { ""id"": 2801, ""Skins"": [], ""SkillsActive"": [], ""SkillsPassive"": [] } },
{ ""type"": ""MasterRewardPackage"", ""id"": 2801, ""data"": { ""id"": 2801, ""Name"": ""Gold x500"" } }");
            // The user has cleared every easy mission (difficulty 0) of both chapters. On normal
            // (difficulty 1), only 2805 is cleared, which makes 2806 the next playable mission.
            _game.User(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""level"": 1 } }, ""UserChapter"": {
  ""1"": { ""_id"": 1, ""masterChapterId"": 2801, ""missionComplete"": [ { ""difficulty"": 0, ""missionId"": 2801 }, { ""difficulty"": 0, ""missionId"": 2802 }, { ""difficulty"": 1, ""missionId"": 2805 } ] },
  ""2"": { ""_id"": 2, ""masterChapterId"": 2802, ""missionComplete"": [ { ""difficulty"": 0, ""missionId"": 2803 }, { ""difficulty"": 0, ""missionId"": 2804 } ] } } }");
        }

        [Fact]
        public void TheMenuOpensTheMapWhoseCurrentMissionOpensItsShowUp()
        {
            Chapters();
            _game.Kernel(typeof(CommonSubSystemLoader), typeof(AdventureSubSystemLoader));

            // The view binds at once to the view model it is given, so its button works straight
            // away.
            var menu = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("AdventureMenu"), MVVMKernelExtensions.CreateViewModel<AdventureMenuViewModel>());
            // Published returns the OpenScreenCommands sent while the tap runs; the test expects
            // exactly one, and it asks for the map.
            var opened = _game.Published<OpenScreenCommand>(() => EventSystem.Tap(menu.transform.Find("ButtonAdventure").gameObject));
            Assert.Equal(typeof(AdventureMapViewModel), opened.Single().ContentType);

            // Every easy mission is cleared, so the user plays on normal, in the first chapter.
            var chapters = Service<UserChapterService>.Instance;
            // Derives ChapterId and DifficultyType from the cleared missions. Easy 2801 and 2802
            // are cleared, but only 2805 of chapter 2801's three normal missions is, so play goes
            // on at normal in chapter 2801.
            chapters.GetWorldAndChapterIsPlaying();
            Assert.Equal(2801, chapters.ChapterId);
            Assert.Equal(DifficultyType.Normal, chapters.DifficultyType);

            // Mission 2806 requires 2805, which is cleared, so it is open, not yet cleared and
            // where the hero stands. Mission 2808 requires the uncleared 2806, so it is locked.
            var current = Mission(2806);
            var locked = Mission(2808);
            Assert.True(current.IsOpen);
            Assert.True(current.IsCurrentPosition);
            Assert.Equal(MissionStatus.NonClear, current.Status);
            Assert.False(locked.IsOpen);

            Assert.Empty(_game.Published<OpenPopupCommand>(() => locked.ExecuteOnClickMission()));
            var popup = _game.Published<OpenPopupCommand>(() => current.ExecuteOnClickMission()).Single();
            Assert.Equal(typeof(MissionShowUpViewModel), popup.ContentType);

            // No popup view is made here. The test creates the show-up view model itself, hands it
            // to the command's OnCreatedViewModel, and then runs its load.
            var showUp = MVVMKernelExtensions.CreateViewModel<MissionShowUpViewModel>();
            popup.OnCreatedViewModel(showUp);
            showUp.ExecuteLoadMissionShowUp();
            // Mission 2806's waves are 2801 (enemy 2801 twice) and 2802 (enemy 2802), which gives
            // two enemies.
            Assert.Equal("Forest gate", showUp.Name);
            Assert.Equal(2, showUp.Enemies.Count);
        }

        // Normal 1-3 cleared: the map opens on Normal chapter 2, its two missions loaded and the hero
        // on 2-1; its previous button goes back to chapter 1's three.
        [Fact]
        public void AfterNormalOneThreeTheMapOpensOnChapterTwoAndItsPreviousButtonGoesBackToChapterOne()
        {
            Chapters();
            // This data adds normal missions 2806 and 2808 to what Chapters gave. That clears all
            // three normal missions of chapter 2801 and makes 2807, the first of chapter 2802, the
            // next mission.
            _game.User(@"{ ""UserChapter"": { ""1"": { ""_id"": 1, ""masterChapterId"": 2801, ""missionComplete"": [ { ""difficulty"": 0, ""missionId"": 2801 }, { ""difficulty"": 0, ""missionId"": 2802 },
  { ""difficulty"": 1, ""missionId"": 2805 }, { ""difficulty"": 1, ""missionId"": 2806 }, { ""difficulty"": 1, ""missionId"": 2808 } ] } } }");
            _game.Audio();
            _game.Kernel(typeof(CommonSubSystemLoader), typeof(AdventureSubSystemLoader));

            var map = (AdventureMapView)new GameObject("Layer", typeof(RectTransform)).transform.InstantiateView(Resources.Load<GameObject>("AdventureMap"), MVVMKernelExtensions.CreateViewModel<AdventureMapViewModel>());
            // RunUntil keeps the game running until the view reports Isinited.
            TestSupport.RunUntil(() => map.Isinited);
            // These are chapter 2802's normal missions in master order, with the hero on 2807,
            // whose requirement 2808 is cleared.
            Assert.Equal(new long[] { 2807, 2809 }, map.AdventureMap.Missions.Select(m => m.MissionId));
            Assert.True(map.AdventureMap.Missions[0].IsCurrentPosition);

            TestSupport.Tap(map, "ButtonPrevious");
            // The previous button moves the map back to chapter 2801, and the test waits until its
            // three missions have loaded.
            TestSupport.RunUntil(() => map.AdventureMap.Missions.Count == 3);
            Assert.Equal(new long[] { 2805, 2806, 2808 }, map.AdventureMap.Missions.Select(m => m.MissionId));
        }

        /// <summary>
        /// Makes a mission view model of chapter 2801 with no view. ExecuteLoadMissionData fills in
        /// the IsOpen, IsCurrentPosition and Status values that the first test checks.
        /// </summary>
        private static AdventureMapMissionViewModel Mission(long id)
        {
            var mission = MVVMKernelExtensions.CreateViewModel<AdventureMapMissionViewModel>();
            mission.ChapterId = 2801;
            mission.MissionId = id;
            mission.ExecuteLoadMissionData();
            return mission;
        }
    }
}
