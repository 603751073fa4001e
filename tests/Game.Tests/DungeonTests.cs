/*
 * Each test fills a ModesGame with master rows and user rows, loads the kernel with the common and
 * dungeon loaders, and then checks what the AdventureDungeonViewModel from LoadedWeeklyDungeons
 * publishes or counts down. The master and user rows go in before the kernel is loaded. The second
 * test moves the shared TimeManager clock to a fixed moment. A finally block sets it back to the
 * real time, so tests that run after it in the same collection read the current time.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using Xunit;

namespace Game.Tests
{
    // The dungeons: the list holds each weekly dungeon; going to one open now leads to the battle's
    // deck, to one closed today (no ticket to open it) to the alert that says so; the x2 event asks
    // which tickets to spend; a closed one counts down to its next schedule, tomorrow's too.
    [Collection("Engine")]
    public class DungeonTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own ModesGame, which
        /// Dispose tears down.
        /// </summary>
        private readonly ModesGame _game = new ModesGame();

        public void Dispose() { _game.Dispose(); }

        // The weekly dungeons of every reward type, loaded until one is current.
        private static AdventureDungeonViewModel LoadedWeeklyDungeons()
        {
            var dungeons = MVVMKernelExtensions.CreateViewModel<AdventureDungeonViewModel>();
            dungeons.DungeonType = DungeonType.Weekly;
            dungeons.DungeonRewardType = DungeonRewardType.All;
            dungeons.ExecuteLoadDataDungeons();
            // Loading completes over later engine frames; RunUntil pumps them until a current
            // dungeon is set, which marks the list as ready.
            TestSupport.RunUntil(() => dungeons.CurrentDungeon != null);
            return dungeons;
        }

        [Fact]
        public void AnOpenDungeonLeadsToTheDeckAndOneClosedTodaySaysNoTicketOpensIt()
        {
            // One schedule for each Day value from 0 to 6, each from 00:00 to 23:59:59, so the
            // Fire cave is open on whatever day the test runs; the Ice cave's schedule list is
            // empty.
            var allWeek = string.Join(", ", Enumerable.Range(0, 7).Select(d => "{ \"ScheduleId\": \"f" + d + "\", \"Day\": " + d + ", \"StartTime\": \"00:00\", \"EndTime\": \"23:59:59\" }"));
            _game.Master(@"
{ ""type"": ""MasterSettingTutorial"", ""id"": 1, ""data"": { ""id"": 1 } },
{ ""type"": ""MasterSettingUser"", ""id"": 1, ""data"": { ""id"": 1, ""DefaultHeroSlot"": 50, ""DefaultEquipSlot"": 50, ""DefaultHeroMaterialSlot"": 50 } },
{ ""type"": ""MasterDungeon"", ""id"": 2801, ""data"": { ""id"": 2801, ""Name"": ""Fire cave"", ""Type"": 0, ""RewardType"": 2, ""EasyDungeon"": 2801, ""Schedules"": [ " + allWeek + @" ] } },
{ ""type"": ""MasterDungeon"", ""id"": 2802, ""data"": { ""id"": 2802, ""Name"": ""Ice cave"", ""Type"": 0, ""RewardType"": 2, ""EasyDungeon"": 2801, ""Schedules"": [] } },
{ ""type"": ""MasterDungeonStage"", ""id"": 2801, ""data"": { ""id"": 2801, ""RequireStamina"": 6, ""Waves"": [], ""DropRewards"": [], ""DropRewards2"": [], ""DropRewards3"": [], ""DropRewards4"": [] } },
{ ""type"": ""MasterTicket"", ""id"": 2801, ""data"": { ""id"": 2801, ""Type"": 3, ""Minute"": 30, ""ExceptDungeons"": [] } }");
            // The user holds one ticket of master 2801, yet going to the Ice cave still ends at
            // the alert.
            _game.User(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""level"": 1 } }, ""UserTicket"": { ""2801"": { ""_id"": 2801, ""masterId"": 2801, ""number"": 1 } } }");
            _game.Kernel(typeof(CommonSubSystemLoader), typeof(DungeonSubSystemLoader));

            var dungeons = LoadedWeeklyDungeons();
            // Sorted by name because only which dungeons are listed is checked, not their order.
            Assert.Equal(new[] { "Fire cave", "Ice cave" }, dungeons.Dungeons.Select(d => d.Name).OrderBy(n => n));

            // The dungeon that is current right after loading is the one gone to here; Published
            // returns what was sent during the action, so Single also proves exactly one screen
            // was opened.
            var deck = _game.Published<OpenScreenCommand>(() => dungeons.ExecuteGoToDungeon());
            Assert.Equal(typeof(HeroBattleDeckPrepareViewModel), deck.Single().ContentType);

            dungeons.Dungeons.Single(d => d.Name == "Ice cave").ExecuteSelectDungeon();
            var alert = _game.Published<OpenAlertPopupCommand>(() => dungeons.ExecuteGoToDungeon());
            Assert.Equal(Localize.Get("NoTicketOpenDungeonFound"), alert.Single().Content);

            // The x2 event asks through a PopupMoneyUseViewModel, here with the Ice cave still
            // selected.
            var popup = _game.Published<OpenPopupCommand>(() => dungeons.ExecuteBuyX2Event());
            Assert.Equal(typeof(PopupMoneyUseViewModel), popup.Single().ContentType);
        }

        [Fact]
        public void AClosedDungeonCountsDownToTomorrowsScheduleThatStartsLaterInTheDayThanNow()
        {
            // Wednesday 10:00; the cave opens only on Thursday at 20:00, 34 hours on.
            Singleton<TimeManager>.Instance.UpdateTime(new DateTimeOffset(2026, 12, 16, 10, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds(), 0);
            try
            {
                _game.Master(@"
{ ""type"": ""MasterSettingTutorial"", ""id"": 1, ""data"": { ""id"": 1 } },
{ ""type"": ""MasterDungeon"", ""id"": 2802, ""data"": { ""id"": 2802, ""Name"": ""Ice cave"", ""Type"": 0, ""RewardType"": 2, ""EasyDungeon"": 2801, ""Schedules"": [ { ""ScheduleId"": ""i4"", ""Day"": 4, ""StartTime"": ""20:00"", ""EndTime"": ""22:00"" } ] } },
{ ""type"": ""MasterDungeonStage"", ""id"": 2801, ""data"": { ""id"": 2801, ""RequireStamina"": 6, ""Waves"": [], ""DropRewards"": [], ""DropRewards2"": [], ""DropRewards3"": [], ""DropRewards4"": [] } }");
                _game.User(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""level"": 1 } } }");
                _game.Kernel(typeof(CommonSubSystemLoader), typeof(DungeonSubSystemLoader));

                var dungeons = LoadedWeeklyDungeons();
                // Time is in milliseconds: 34 × 3,600,000 = 122,400,000, and the lower bound
                // accepts up to 60,000 ms (one minute) less.
                Assert.InRange(dungeons.Dungeons.Single().Time, 34 * 3600000L - 60000, 34 * 3600000L);
            }
            finally
            {
                Singleton<TimeManager>.Instance.UpdateTime(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            }
        }
    }
}
