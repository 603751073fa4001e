/*
 * Drives the login reward flow through ModesGame. Each test writes master rewards and a user
 * record whose last received bonus is a chosen timestamp, and starts the kernel with the common
 * and reward loaders. It then collects the OpenPopupCommands that DailyService.CheckDaily or the
 * settings panel publish, or reloads the menu view model directly. Rewards must run before
 * anything reads a service, because it is what starts the kernel. The user record always carries a
 * day count of 2, which is the day the menu is expected to mark.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The login rewards at home: with today's bonus received (the home check's answer), the daily
    // check opens the login reward menu, whose days come from the master rewards with today marked;
    // a bonus last received on another day opens nothing, and the settings panel's login reward
    // then goes on to the login event's day.
    [Collection("Engine")]
    public class LoginRewardTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each fact and disposes it afterwards, so
        /// each test gets its own ModesGame and a fresh data store.
        /// </summary>
        private readonly ModesGame _game = new ModesGame();

        public void Dispose() { _game.Dispose(); }

        /// <summary>
        /// Writes MasterLoginReward 2801, whose count days all point to reward package 2803. Then
        /// it writes the user's record with the given lastReceiveLoginBonus and loginBonusDayCount
        /// 2, and starts the kernel. Both writes are waited on until applied, so the loaders find
        /// them. Example: count 3 gives days named Day 1, Day 2 and Day 3.
        /// </summary>
        private void Rewards(long lastReceived, int count = 5)
        {
            // Builds the comma-separated Rewards entries; i runs from 0, so the names start at Day
            // 1.
            var days = string.Join(", ", Enumerable.Range(0, count).Select(i => "{ \"ItemId\": 2803, \"Name\": \"Day " + (i + 1) + "\", \"Message\": \"\" }"));
            _game.Master(@"
{ ""type"": ""MasterLoginReward"", ""id"": 2801, ""data"": { ""id"": 2801, ""ForNewBie"": false, ""Filters"": [], ""Rewards"": [ " + days + @" ] } },
{ ""type"": ""MasterRewardPackage"", ""id"": 2803, ""data"": { ""id"": 2803, ""Name"": ""Gold x100"", ""Rewards"": [ { ""Type"": 4, ""Number"": 100 } ] } }");
            _game.User(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""level"": 1, ""lastReceiveLoginBonus"": " + lastReceived + @", ""loginBonusDayCount"": 2 } } }");
            _game.Kernel(typeof(CommonSubSystemLoader), typeof(RewardSubSystemLoader));
        }

        [Fact]
        public void TodaysBonusOpensTheMenuOnItsDay()
        {
            // A bonus received at the current time counts as today's.
            Rewards(TimeHelper.CurrentTimeStamp());
            Service<HomeService>.Instance.NewLoginRewardTime = TimeHelper.CurrentTimeStamp();

            // Published runs CheckDaily, then five frames, collecting every OpenPopupCommand;
            // Single fails if no popup opened or more than one did.
            var opened = _game.Published<OpenPopupCommand>(() => Service<DailyService>.Instance.CheckDaily(new CheckDailyCommand()));
            Assert.Equal(typeof(LoginRewardMenuViewModel), opened.Single().ContentType);

            // The menu view model is created apart from the popup command, and its reload is run
            // by hand to read the days.
            var menu = MVVMKernelExtensions.CreateViewModel<LoginRewardMenuViewModel>();
            menu.ExecuteReloadLoginRewardMenu();
            Assert.Equal(5, menu.Days.Count);
            // Day 2 follows from loginBonusDayCount 2 in the user record.
            Assert.Equal(2, menu.CurrentDay.Day);
            Assert.True(menu.IsNewDay);
        }

        [Fact]
        public void AMonthOfThirtyOneDaysShowsEveryDayOnTheMenu()
        {
            // 31 days, instead of the default 5, so every day of a long month must find a visible
            // slot.
            Rewards(TimeHelper.CurrentTimeStamp(), 31);

            var menu = MVVMKernelExtensions.CreateViewModel<LoginRewardMenuViewModel>();
            // Instantiated from the LoginRewardMenu resource and bound to the menu before the
            // reload runs, so the days' Visible flags are read with a view attached.
            new GameObject("Screen").transform.InstantiateView(Resources.Load<GameObject>("LoginRewardMenu"), menu);
            menu.ExecuteReloadLoginRewardMenu();

            Assert.Equal(31, menu.Days.Count(d => d.Visible));
            Assert.Equal(2, menu.CurrentDay.Day);
        }

        [Fact]
        public void ABonusOfAnotherDayOpensNothing()
        {
            // 24 × 3600 × 1000 = 86,400,000, one day in milliseconds, so the bonus timestamp falls
            // on the previous day.
            long yesterday = TimeHelper.CurrentTimeStamp() - 24L * 3600 * 1000;
            Rewards(yesterday);
            Service<HomeService>.Instance.NewLoginRewardTime = TimeHelper.CurrentTimeStamp();

            // With the bonus not of today, CheckDaily publishes no popup within the five frames.
            Assert.Empty(_game.Published<OpenPopupCommand>(() => Service<DailyService>.Instance.CheckDaily(new CheckDailyCommand())));
        }

        [Fact]
        public void TheSettingsLoginRewardWithoutTodaysBonusGoesOnToTheLoginEventsDay()
        {
            // A newbie login event master, 2802, with two days; it is written before Rewards
            // starts the kernel.
            _game.Master(@"{ ""type"": ""MasterLoginReward"", ""id"": 2802, ""data"": { ""id"": 2802, ""ForNewBie"": true, ""LoginEvent"": true, ""Filters"": [], ""Rewards"": [ { ""ItemId"": 2803, ""Name"": ""Day 1"", ""Message"": """" }, { ""ItemId"": 2803, ""Name"": ""Day 2"", ""Message"": """" } ] } }");
            Rewards(TimeHelper.CurrentTimeStamp() - 24L * 3600 * 1000);
            // The user's login event record 2801 points to master 2802 with count 1.
            _game.User(@"{ ""UserLoginEvent"": { ""2801"": { ""_id"": 2801, ""loginEvents"": [ { ""masterLoginEventId"": 2802, ""count"": 1 } ] } } }");

            var panel = MVVMKernelExtensions.CreateViewModel<SettingPanelViewModel>();
            // Waits ten frames after the panel's action instead of the default five.
            var opened = _game.Published<OpenPopupCommand>(() => panel.ExecuteOpenLoginReward(), 10);
            Assert.Equal(typeof(LoginEventRewardViewModel), opened.Single().ContentType);
        }
    }
}
