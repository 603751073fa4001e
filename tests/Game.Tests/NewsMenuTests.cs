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
    // newest first; the next page holds the rest; a text news shows its content.
    [Collection("Engine")]
    public class NewsMenuTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "news-" + Guid.NewGuid().ToString("N"));

        public NewsMenuTests()
        {
            EngineLoop.Reset();
            ButtonCommon.Reset();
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
            Service.ReleaseInstances();
            EngineLoop.Reset();
            Directory.Delete(_dir, true);
        }

        private static string[] Titles(NewsMenuView menu)
        {
            return menu.ParentNews.GetComponentsInChildren<NewsHandler>().Select(h => h.Title.text).ToArray();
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

            Tap(CommonScene.Shown<SettingPanelView>().transform.Find("ButtonNews").gameObject);
            TestSupport.RunUntil(() => CommonScene.Shown<NewsMenuView>() != null);
            var menu = CommonScene.Shown<NewsMenuView>();
            Assert.Equal(new[] { "N11", "N10", "N9", "N8", "N7", "N6", "N5", "N4", "N3", "N2" }, Titles(menu));
            Assert.False(menu.BtnPrev.activeSelf);

            Tap(menu.BtnNext);
            Assert.Equal(new[] { "N1" }, Titles(menu));
            Assert.False(menu.BtnNext.activeSelf);

            Tap(menu.ParentNews.GetComponentInChildren<NewsHandler>().gameObject);
            Assert.True(menu.ObjDetail.activeSelf);
            Assert.Equal("C1", menu.TmpContent.text);
        }
    }
}
