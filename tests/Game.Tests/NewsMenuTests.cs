using System;
using System.IO;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The settings panel's news button opens the news menu: the valid news ten to a page, the
    // newest first; the next page holds the rest; a text news shows its content. A news read is
    // recorded by the VIEW_NEWS answer (UserNews), so it shows no NEW mark when the menu opens again,
    // unless it was updated since.
    [Collection("Engine")]
    public class NewsMenuTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "news-" + Guid.NewGuid().ToString("N"));

        public NewsMenuTests()
        {
            TestSupport.NewGame(_dir);
        }

        public void Dispose()
        {
            TestSupport.EndGame();
            Directory.Delete(_dir, true);
        }

        private static string[] Titles(NewsMenuView menu)
        {
            return menu.ParentNews.GetComponentsInChildren<NewsHandler>().Select(h => h.Title.text).ToArray();
        }

        /// <summary>The news menu by the shown settings panel's news button.</summary>
        private static NewsMenuView OpenMenu()
        {
            Tap(CommonScene.Shown<SettingPanelView>().transform.Find("ButtonNews").gameObject);
            TestSupport.RunUntil(() => CommonScene.Shown<NewsMenuView>() != null);
            return CommonScene.Shown<NewsMenuView>();
        }

        /// <summary>
        /// News 2202 and 2203 (updated at 10) in the menu; 2202 read (VIEW_NEWS answered by the stand-in's
        /// data, or with these viewedTimes), the menu closed and opened again: each row's title and
        /// whether it shows NEW.
        /// </summary>
        private static string[] RowsAfterNews2202IsRead(string viewedTimes = null)
        {
            var answer = viewedTimes == null ? MiniJSON.Json.Serialize(HeroGame.DataFile("VIEW_NEWS"))
                : "{\"userContext\":{\"insertOrUpdateMap\":{\"UserNews\":{\"1\":{\"_id\":1,\"viewedTimes\":" + viewedTimes + "}}},\"deleteMap\":{}}}";
            using (var support = new SocialSupport(("VIEW_NEWS", answer)))
            {
                support.Login();
                CommonScene.PutMaster(("MasterNews", 2203, "{\"id\":2203,\"Title\":\"N3\",\"MessageType\":1,\"Content\":\"C3\",\"StartDate\":0,\"EndDate\":4102444800000,\"UpdateDate\":10}"),
                    ("MasterNews", 2202, "{\"id\":2202,\"Title\":\"N2\",\"MessageType\":1,\"Content\":\"C2\",\"StartDate\":0,\"EndDate\":4102444800000,\"UpdateDate\":20}"),
                    ("MasterSettingCommon", 1, "{\"id\":1}"));
                var layers = CommonScene.Build(typeof(CommonSubSystemLoader), typeof(NewsSubSystemLoader));
                layers.WidgetManager.StatusBar = MVVMKernelExtensions.CreateViewModel<StatusBarViewModel>(); // its badges refresh when the menu closes
                uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = typeof(SettingPanelViewModel) });
                TestSupport.RunUntil(() => CommonScene.Shown<SettingPanelView>() != null && !layers.InProgressScreen);
                var menu = OpenMenu();
                Assert.All(menu.ParentNews.GetComponentsInChildren<NewsHandler>(), h => Assert.True(h.NewMark.activeSelf));

                Tap(menu.ParentNews.GetComponentsInChildren<NewsHandler>().Single(h => h.News.Id == 2202).gameObject);
                TestSupport.RunUntil(() => Service<NewsService>.Instance.GetUserNews() != null);
                Tap(menu.transform.Find("ButtonClose").gameObject);
                TestSupport.RunUntil(() => !menu.NewsMenu.Visible && layers.CurrentPopup == null);
                return OpenMenu().ParentNews.GetComponentsInChildren<NewsHandler>().Select(h => h.Title.text + (h.NewMark.activeSelf ? " NEW" : "")).ToArray();
            }
        }

        private static void Tap(GameObject target)
        {
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(target));
        }

        [Fact]
        public void TheNewsMenuShowsTenNewsAPageNewestFirstAndATextNewsContent()
        {
            var rows = Enumerable.Range(1, 12).Select(i => ("MasterNews", (long)i, "{\"id\":" + i + ",\"Title\":\"N" + i + "\",\"MessageType\":1,\"Content\":\"C" + i
                + "\",\"StartDate\":0,\"EndDate\":" + (i == 12 ? 1 : 4102444800000L) + ",\"UpdateDate\":" + i + "}")).ToList();
            rows.Add(("MasterSettingCommon", 1, "{\"id\":1}"));
            CommonScene.PutMaster(rows.ToArray());
            var layers = CommonScene.Build(typeof(CommonSubSystemLoader), typeof(NewsSubSystemLoader));
            uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = typeof(SettingPanelViewModel) });
            TestSupport.RunUntil(() => CommonScene.Shown<SettingPanelView>() != null && !layers.InProgressScreen);

            var menu = OpenMenu();
            Assert.Equal(new[] { "N11", "N10", "N9", "N8", "N7", "N6", "N5", "N4", "N3", "N2" }, Titles(menu));
            Assert.False(menu.BtnPrev.activeSelf);

            Tap(menu.BtnNext);
            Assert.Equal(new[] { "N1" }, Titles(menu));
            Assert.False(menu.BtnNext.activeSelf);

            Tap(menu.ParentNews.GetComponentInChildren<NewsHandler>().gameObject);
            Assert.True(menu.ObjDetail.activeSelf);
            Assert.Equal("C1", menu.TmpContent.text);
        }

        [Fact]
        public void ANewsReadShowsNoNewMarkWhenTheMenuOpensAgain()
        {
            Assert.Equal(new[] { "N2", "N3 NEW" }, RowsAfterNews2202IsRead());
        }

        [Fact]
        public void ANewsUpdatedSinceItWasReadShowsNewAgain()
        {
            Assert.Equal(new[] { "N2", "N3 NEW" }, RowsAfterNews2202IsRead("[{\"id\":2203,\"time\":5},{\"id\":2202,\"time\":\"$now\"}]"));
        }
    }
}
