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
    // The settings panel's help button opens the help menu: the pages the common settings name, in
    // their order, leaving out an id with no page; a page's button shows its detail.
    [Collection("Engine")]
    public class HelpMenuTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "help-" + Guid.NewGuid().ToString("N"));

        public HelpMenuTests()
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

        [Fact]
        public void TheHelpMenuListsTheCommonSettingsPagesAndShowsThePageTapped()
        {
            CommonScene.PutMaster(("MasterSettingCommon", 1, "{\"id\":1,\"HelpPages\":[4,9,3]}"),
                ("MasterPage", 3, "{\"id\":3,\"Name\":\"Heroes\",\"Type\":1}"), ("MasterPage", 4, "{\"id\":4,\"Name\":\"How to play\",\"Type\":1}"));
            var layers = CommonScene.Build(typeof(CommonSubSystemLoader), typeof(NewsSubSystemLoader));
            uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = typeof(SettingPanelViewModel) });
            TestSupport.RunUntil(() => CommonScene.Shown<SettingPanelView>() != null && !layers.InProgressScreen);

            Assert.True(EventSystem.Tap(CommonScene.Shown<SettingPanelView>().transform.Find("ButtonHelp").gameObject));
            TestSupport.RunUntil(() => CommonScene.Shown<HelpMenuView>() != null);
            var help = CommonScene.Shown<HelpMenuView>();
            var pages = help.GetComponentsInChildren<PageView>();
            Assert.Equal(new[] { "How to play", "Heroes" }, pages.Select(p => p.LbTitle.text));

            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(pages[1].gameObject));
            Assert.Equal(3, help.HelpMenu.Current.Master.Id);
            Assert.True(help.ObjDetail.activeSelf);
            Assert.False(help.ObjListView.activeSelf);
        }
    }
}
