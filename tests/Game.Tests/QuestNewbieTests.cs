/*
 * Tests the beginner and clear-quest flows on a ModesGame. The first test writes one beginner
 * quest of two items and applies Progress with item 2801's status set to 1. It checks the banner
 * and the first item, then applies Progress again with status 0 and reloads. The second test
 * starts the kernel and QuestService before the user's quest record arrives, so the record comes
 * in as a change. It then checks that CheckClearQuest publishes the clear-quest popup and that its
 * page button opens the special missions screen.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using Xunit;

namespace Game.Tests
{
    // The beginner quests: their news banner opens them as a popup; the first quest not yet claimed
    // shows, cleared and claimable; once the claim's answer marks it received, the next one shows,
    // not cleared yet, so nothing is claimable. An achievement that a change of the user's quests
    // clears shows in the clear-quest popup at the next check, whose quest page is the special
    // missions screen.
    [Collection("Engine")]
    public class QuestNewbieTests : IDisposable
    {
        private readonly ModesGame _game = new ModesGame();

        public void Dispose() { _game.Dispose(); }

        /// <summary>
        /// The {0} slot is filled with Replace, since string.Format would reject the JSON's other
        /// braces. Item 2802 always has progress 0 and status 2.
        /// </summary>
        private const string Progress = @"{ ""UserQuest"": { ""2801"": { ""_id"": 2801, ""questId"": 2801, ""questParentStatus"": 2, ""questItemsProgress"": [
  { ""questItemId"": 2801, ""progress"": 1, ""status"": {0}, ""isShowAnim"": true }, { ""questItemId"": 2802, ""progress"": 0, ""status"": 2, ""isShowAnim"": false } ] } } }";

        [Fact]
        public void TheFirstQuestIsClaimableAndAfterItsClaimTheNextIsNot()
        {
            _game.Master(@"
{ ""type"": ""MasterQuest"", ""id"": 2801, ""data"": { ""id"": 2801, ""Type"": 1, ""QuestMode"": 1, ""QuestItems"": [ 2801, 2802 ] } },
{ ""type"": ""MasterQuestItem"", ""id"": 2801, ""data"": { ""id"": 2801, ""Description"": ""Clear a mission"", ""Condition"": 2801, ""Reward"": { ""Type"": 4, ""Number"": 200 } } },
{ ""type"": ""MasterQuestItem"", ""id"": 2802, ""data"": { ""id"": 2802, ""Description"": ""Clear mission 1-3"", ""Condition"": 2801, ""Reward"": { ""Type"": 5, ""Number"": 5 } } },
{ ""type"": ""MasterQuestCondition"", ""id"": 2801, ""data"": { ""id"": 2801, ""ConditionType"": 2, ""CompleteTime"": 1 } },
{ ""type"": ""MasterSettingResource"", ""id"": 1, ""data"": { ""id"": 1, ""Images"": [] } }");
            // Status 1 for item 2801, which the load reads as cleared with its reward not
            // received.
            _game.User(Progress.Replace("{0}", "1"));
            _game.Kernel(typeof(QuestSubSystemLoader));

            // OpenDialog, given the view model's name, publishes exactly one popup of that type.
            var banner = _game.Published<OpenPopupCommand>(() => MonsterSingleton.OpenDialog("QuestNewbieViewModel"));
            Assert.Equal(typeof(QuestNewbieViewModel), banner.Single().ContentType);

            var quests = MVVMKernelExtensions.CreateViewModel<QuestNewbieViewModel>();
            quests.ExecuteLoadQuestData();
            Assert.Equal("Clear a mission", quests.QuestDescription);
            Assert.Equal(QuestStatus.ClearNotReceivedReward, quests.Status);
            // Progress 1 reaches condition 2801's CompleteTime of 1.
            Assert.Equal(1, quests.CurrentConditionValue);

            // With item 2801 at status 0, the reload moves on to item 2802, whose progress 0
            // leaves it Processing.
            _game.User(Progress.Replace("{0}", "0"));
            quests.ExecuteLoadQuestData();
            Assert.Equal("Clear mission 1-3", quests.QuestDescription);
            Assert.Equal(QuestStatus.Processing, quests.Status);
            Assert.Equal(0, quests.CurrentConditionValue);
        }

        [Fact]
        public void AnAchievementClearedByAnAnswerShowsAtTheNextCheckAndLeadsToItsPage()
        {
            _game.Master(@"
{ ""type"": ""MasterQuest"", ""id"": 2802, ""data"": { ""id"": 2802, ""Type"": 3, ""AchievementCategory"": 1, ""QuestItems"": [ 2803 ] } },
{ ""type"": ""MasterQuestItem"", ""id"": 2803, ""data"": { ""id"": 2803, ""Name"": ""Adventurer"", ""Condition"": 2801 } }");
            _game.Kernel(typeof(QuestSubSystemLoader));
            // QuestService is initialised before the user's quest record is applied below.
            Service<QuestService>.Instance.Init();

            _game.User(@"{ ""UserQuest"": { ""2802"": { ""_id"": 2802, ""questId"": 2802, ""questItemsProgress"": [ { ""questItemId"": 2803, ""progress"": 10, ""status"": 1, ""isShowAnim"": false } ] } } }");
            // Single: exactly one popup is published within five frames.
            var opened = _game.Published<OpenPopupCommand>(() => Service<UnlockFeatureService>.Instance.CheckClearQuest(new CheckClearQuestCommand())).Single();
            Assert.Equal(typeof(ClearQuestViewModel), opened.ContentType);

            var clear = MVVMKernelExtensions.CreateViewModel<ClearQuestViewModel>();
            // The popup's created-view-model callback fills the clear view model, here with quest
            // item 2803's name.
            opened.OnCreatedViewModel(clear);
            Assert.Equal("Adventurer", clear.QuestName);
            var page = _game.Published<OpenScreenCommand>(() => clear.ExecuteOnQuestPage()).Single();
            Assert.Equal(typeof(QuestSPMissionViewModel), page.ContentType);
        }
    }
}
