/*
 * Tests the achievement tabs in three ways. One uses the QuestAchievement prefab with a logged-in
 * SocialSupport that answers QUEST_CLAIM_REWARD with Claimed. One uses the view models alone on a
 * ModesGame. One uses QuestNewbieViewModel on a HeroGame's data. The shared Quests rows put quests
 * of three categories with their items and two conditions, and Progress gives the user's status of
 * each item; Row builds an item view model from tab data, and Rows reads the shown, filled item
 * views.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The achievements: each tab lists, for every achievement quest of its category, the first item
    // whose reward is not received yet, with the user's progress of it; a row's claim is sent and its
    // answer applied, so the next tier takes its place. The beginner quest's gold reads its From/To.
    [Collection("Engine")]
    public class QuestAchievementTests
    {
        /// <summary>
        /// Quest 2802 lists items 2803 then 2804, so its tab row moves from the first to the second
        /// once the first is received. Quests 2802 and 2803 share category 1, giving that tab two
        /// rows. Item 2807's reward runs From 100 To 200.
        /// </summary>
        private static readonly string[] Quests =
        {
            @"{ ""type"": ""MasterQuest"", ""data"": { ""id"": 2802, ""Type"": 3, ""AchievementCategory"": 1, ""QuestItems"": [ 2803, 2804 ] } }",
            @"{ ""type"": ""MasterQuest"", ""data"": { ""id"": 2803, ""Type"": 3, ""AchievementCategory"": 1, ""QuestItems"": [ 2805 ] } }",
            @"{ ""type"": ""MasterQuest"", ""data"": { ""id"": 2804, ""Type"": 3, ""AchievementCategory"": 3, ""QuestItems"": [ 2806 ] } }",
            @"{ ""type"": ""MasterQuest"", ""data"": { ""id"": 2805, ""Type"": 3, ""AchievementCategory"": 2, ""QuestItems"": [ 2807 ] } }",
            @"{ ""type"": ""MasterQuestItem"", ""data"": { ""id"": 2803, ""Name"": ""Adventurer"", ""Condition"": 2803, ""Reward"": { ""Type"": 4, ""From"": 1000, ""To"": 1000 } } }",
            @"{ ""type"": ""MasterQuestItem"", ""data"": { ""id"": 2804, ""Name"": ""Veteran"", ""Condition"": 2804, ""Reward"": { ""Type"": 5, ""From"": 10, ""To"": 10 } } }",
            @"{ ""type"": ""MasterQuestItem"", ""data"": { ""id"": 2805, ""Name"": ""Explorer"", ""Condition"": 2803, ""Reward"": { ""Type"": 4, ""From"": 500, ""To"": 500 } } }",
            @"{ ""type"": ""MasterQuestItem"", ""data"": { ""id"": 2806, ""Name"": ""Smith"", ""Condition"": 2803, ""Reward"": { ""Type"": 5, ""From"": 5, ""To"": 5 } } }",
            @"{ ""type"": ""MasterQuestItem"", ""data"": { ""id"": 2807, ""Name"": ""Trainee"", ""Condition"": 2803, ""Reward"": { ""Type"": 4, ""From"": 100, ""To"": 200 } } }",
            @"{ ""type"": ""MasterQuestCondition"", ""data"": { ""id"": 2803, ""ConditionType"": 2, ""CompleteTime"": 10 } }",
            @"{ ""type"": ""MasterQuestCondition"", ""data"": { ""id"": 2804, ""ConditionType"": 2, ""CompleteTime"": 50 } }",
            @"{ ""type"": ""MasterSettingResource"", ""data"": { ""id"": 1, ""Images"": [] } }"
        };

        /// <summary>
        /// Items 2803 and 2805 have status 1 and progress 10, reaching condition 2803's
        /// CompleteTime of 10. Item 2806 has status 2 and progress 2. Quest 2805 has no record at
        /// all.
        /// </summary>
        private const string Progress = @"{ ""UserQuest"": {
  ""2802"": { ""_id"": 2802, ""questId"": 2802, ""questItemsProgress"": [ { ""questItemId"": 2803, ""progress"": 10, ""status"": 1, ""isShowAnim"": true }, { ""questItemId"": 2804, ""progress"": 10, ""status"": 2, ""isShowAnim"": true } ] },
  ""2803"": { ""_id"": 2803, ""questId"": 2803, ""questItemsProgress"": [ { ""questItemId"": 2805, ""progress"": 10, ""status"": 1, ""isShowAnim"": true } ] },
  ""2804"": { ""_id"": 2804, ""questId"": 2804, ""questItemsProgress"": [ { ""questItemId"": 2806, ""progress"": 2, ""status"": 2, ""isShowAnim"": true } ] } } }";

        /// <summary>
        /// The claim's answer sets item 2803 to status 0 and gold to 2000, so quest 2802's next
        /// item, 2804, becomes its row.
        /// </summary>
        private const string Claimed = @"{ ""userContext"": { ""insertOrUpdateMap"": {
  ""UserQuest"": { ""2802"": { ""_id"": 2802, ""questId"": 2802, ""questItemsProgress"": [ { ""questItemId"": 2803, ""progress"": 10, ""status"": 0, ""isShowAnim"": true }, { ""questItemId"": 2804, ""progress"": 10, ""status"": 2, ""isShowAnim"": true } ] } },
  ""UserMoney"": { ""1"": { ""_id"": 1, ""gold"": 2000 } } }, ""deleteMap"": {} } }";

        [Fact]
        public void TheAdventureTabListsItsClearedAchievementsAndAClaimBringsTheNextTier()
        {
            using (var game = new SocialSupport(("QUEST_CLAIM_REWARD", Claimed)))
            {
                game.Login();
                SocialSupport.PutMaster(Quests);
                SocialSupport.PutUser(Progress);
                CommonScene.Build(typeof(QuestSubSystemLoader));

                var achievements = MVVMKernelExtensions.CreateViewModel<QuestAchievementViewModel>();
                var view = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("QuestAchievement"), achievements);
                // Two rows: Adventurer from quest 2802 and Explorer from 2803.
                TestSupport.RunUntil(() => Rows(view).Length == 2);
                Assert.Equal(new[] { "Adventurer", "Explorer" }, Rows(view).Select(r => r.QuestItem.Name));
                // RewardNum reads From and To; both are 1000, so a single number shows.
                Assert.Equal(" × 1000", Rows(view)[0].QuestItem.RewardNum);
                Assert.True(view.transform.Find("ButtonClaimAll").gameObject.activeSelf);

                OpenPopupCommand popup = null;
                // Subscribed only around the tap, so the popup caught is the one the claim opens.
                using (uFrame.Kernel.uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(e => popup = e))
                {
                    TestSupport.Tap(Rows(view)[0], "IconComplete/ButtonClaim");
                    TestSupport.RunUntil(() => popup != null);
                }
                Assert.Equal(typeof(ShowMultipleRewardViewModel), popup.ContentType);
                // Veteran replaces Adventurer once the answer is applied; 10/50 is progress 10
                // over condition 2804's CompleteTime 50.
                TestSupport.RunUntil(() => Rows(view).Any(r => r.QuestItem.Name == "Veteran"));
                var veteran = Rows(view).Single(r => r.QuestItem.Name == "Veteran");
                Assert.Equal(QuestStatus.Processing, veteran.QuestItem.Status);
                Assert.Equal("10/50", veteran.ConditionValue.text);
            }
        }

        [Fact]
        public void EachTabListsItsOwnCategoryAndARowNotReachedShowsItsProgress()
        {
            using (var game = new ModesGame())
            {
                SocialSupport.PutMaster(Quests);
                game.User(Progress);
                game.Kernel(typeof(QuestSubSystemLoader));
                var achievements = MVVMKernelExtensions.CreateViewModel<QuestAchievementViewModel>();

                // The equip tab holds quest 2804's only item, Smith: status 2 is read as
                // Processing, and progress 2 is shown against CompleteTime 10.
                achievements.ExecuteLoadQuestEquip();
                var smith = Row(achievements.QuestItemDatas.Single());
                Assert.Equal("Smith", smith.Name);
                Assert.Equal(QuestStatus.Processing, smith.Status);
                Assert.False(smith.IsComplete);
                Assert.Equal(2, smith.CurrentConditionValue);
                Assert.Equal(10, smith.MaxConditionValue);

                // Never started: no progress of the user's, and a reward of a range.
                achievements.ExecuteLoadQuestTraining();
                // Quest 2805 has no user record, so its item Trainee shows status None and
                // progress 0.
                var trainee = Row(achievements.QuestItemDatas.Single());
                Assert.Equal(QuestStatus.None, trainee.Status);
                Assert.Equal(0, trainee.CurrentConditionValue);
                Assert.Equal(" × 100-200", trainee.RewardNum);

                // None of the Quests rows belongs to this tab, so the list is empty.
                achievements.ExecuteLoadQuestSocial();
                Assert.Empty(achievements.QuestItemDatas);
            }
        }

        [Fact]
        public void TheBeginnersGoldRewardReadsTheAmountItsClaimPays()
        {
            // Runs on HeroGame's own data, not the rows above.
            using (new HeroGame())
            {
                var quests = MVVMKernelExtensions.CreateViewModel<QuestNewbieViewModel>();
                quests.ExecuteLoadQuestData();
                Assert.Equal(" × 200", quests.RewardNum);
            }
        }

        /// <summary>
        /// Makes a row view model from tab data and loads it, so status and condition values can be
        /// read without a view.
        /// </summary>
        private static QuestItemViewModel Row(QuestItemData data)
        {
            var row = MVVMKernelExtensions.CreateViewModel<QuestItemViewModel>();
            row.QuestItemMasterData = data.QuestItemMasterData;
            row.ExecuteLoadQuestItem();
            return row;
        }

        /// <summary>
        /// Keeps only active item views whose quest item is loaded and named, leaving out unused
        /// slots of the prefab.
        /// </summary>
        private static QuestItemView[] Rows(Component view)
        {
            return view.GetComponentsInChildren<QuestItemView>().Where(r => r.gameObject.activeInHierarchy && r.QuestItem != null && r.QuestItem.Name != null).ToArray();
        }
    }
}
