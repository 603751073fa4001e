using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The rules the shop's jobs rest on: what a gacha draw costs under its campaigns, and when the
    // pass bonus offers a buy.
    [Collection("Engine")]
    public class ShopRuleTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "shop-rule-" + Guid.NewGuid().ToString("N"));

        public ShopRuleTests()
        {
            EngineLoop.Reset();
            Service.ReleaseInstances();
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
            Service.ReleaseInstances();
        }

        private static void Master(string type, long id, string json)
        {
            bool done = false;
            DataService<long, MasterData>.Instance.Put(type, id, (Dictionary<string, object>)MiniJSON.Json.Deserialize(json), o => done = true);
            TestSupport.RunUntil(() => done);
        }

        private static void Apply(string inserts)
        {
            bool done = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"userContext\":{\"insertOrUpdateMap\":{" + inserts + "},\"deleteMap\":{}},\"body\":{}}", r => done = true);
            TestSupport.RunUntil(() => done);
        }

        private static string Price(bool active, int price, int times = 0)
        {
            return "{\"Active\":" + (active ? "true" : "false") + ",\"StartTime\":\"0\",\"EndTime\":\"0\",\"Price\":" + price + ",\"Times\":" + times + "}";
        }

        private static GachaRunInfo Run(long id, string campaign, long lastPlayed = 0, int limitPlayed = 0)
        {
            Master("MasterGacha", id, "{\"id\":" + id + ",\"Price\":300," + campaign + "}");
            return new UserGacha { MasterId = id, LastPlayedTime = lastPlayed, LimitCampaignPlayedTimes = limitPlayed }.GetRunInfo();
        }

        [Fact]
        public void AGachaDrawIsFreeOnceADayThenFirstTimeDiscountAndLimitedPricesApplyInThatOrder()
        {
            long yesterday = TimeManager.CurrentTimeStamp() - 86400000L * 2;
            string none = "\"CampaignType\":1,\"FirstTimePrice\":" + Price(false, 0) + ",\"DiscountPrice\":" + Price(false, 0) + ",\"LimitedTimePrice\":" + Price(false, 0, 0);

            var free = Run(1, "\"Free1TimePerDay\":true," + none, lastPlayed: yesterday);
            Assert.Equal(GachaRunType.Free1Time, free.RunType);
            Assert.Equal(0, free.TotalPrice);

            var first = Run(2, "\"CampaignType\":1,\"FirstTimePrice\":" + Price(true, 100) + ",\"DiscountPrice\":" + Price(false, 0) + ",\"LimitedTimePrice\":" + Price(false, 0));
            Assert.Equal(GachaRunType.FirstTime, first.RunType);
            Assert.Equal(100, first.TotalPrice);
            Assert.Equal(GachaRunType.Normal, Run(3, "\"CampaignType\":1,\"FirstTimePrice\":" + Price(true, 100) + ",\"DiscountPrice\":" + Price(false, 0) + ",\"LimitedTimePrice\":" + Price(false, 0), lastPlayed: yesterday).RunType);

            var discount = Run(4, "\"CampaignType\":0,\"FirstTimePrice\":" + Price(false, 0) + ",\"DiscountPrice\":" + Price(true, 150) + ",\"LimitedTimePrice\":" + Price(false, 0));
            Assert.Equal(GachaRunType.Discount, discount.RunType);
            Assert.Equal(150, discount.TotalPrice);

            string limited = "\"CampaignType\":1,\"FirstTimePrice\":" + Price(false, 0) + ",\"DiscountPrice\":" + Price(false, 0) + ",\"LimitedTimePrice\":" + Price(true, 200, 2);
            Assert.Equal(200, Run(5, limited, limitPlayed: 1).TotalPrice);
            var used = Run(6, limited, limitPlayed: 2);
            Assert.Equal(GachaRunType.Normal, used.RunType);
            Assert.Equal(300, used.TotalPrice);
        }

        [Fact]
        public void ThePassBonusOffersABuyUntilBoughtWhileItRunsAndAgainTheDayAfterItEnded()
        {
            Master("MasterPassBonus", 1, "{\"id\":1,\"Title\":\"Week pass\",\"StartDate\":0,\"EndDate\":4102444800000,\"EffectDays\":7,\"OverrideRewardList\":[]}");
            string result = null;
            Action check = () => Service<PassBonusService>.Instance.CheckPassBonus(m => result = "buy", () => result = "nothing", m => result = "bought " + m.Id);

            check();
            Assert.Equal("buy", result);

            long now = TimeManager.CurrentTimeStamp();
            Apply("\"UserPassBonus\":{\"5\":{\"_id\":5,\"masterId\":1,\"isBought\":true,\"boughtTime\":" + now + ",\"receivedRewardCount\":1}}");
            check();
            Assert.Equal("bought 1", result);

            Apply("\"UserPassBonus\":{\"5\":{\"_id\":5,\"masterId\":1,\"isBought\":true,\"boughtTime\":" + (now - 86400000L * 10) + ",\"receivedRewardCount\":7}}");
            check();
            Assert.Equal("buy", result);
            Assert.Equal(0, Service<PassBonusService>.Instance.UserPassBonus.ReceivedRewardCount);
        }
    }
}
