/*
 * Stores three documentaries with their unlock stories as master rows, then feeds a server-shaped
 * JSON answer through RequestHelper.ParseJson, so that its userContext stores the user's
 * UserUnlockStory rows: stories 1 and 3 unlocked, story 2 not. A kernel with the story subsystem
 * loader is started before the menu view is instantiated with a new view model. The test polls
 * until the menu has its chapters and title, taps a chapter, then catches the OpenPopupCommand
 * that the show-story button publishes. NewGame sets up the game's temp folder, and Dispose ends
 * the game.
 */
using System;
using System.Collections.Generic;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The documentary: the scenario story menu (a popup of its own) lists the documentaries the
    // user has unlocked (a locked one is not offered), selects the first, shows the one tapped, and
    // its show-story button opens the chapter story menu popup with that documentary.
    [Collection("Engine")]
    public class DocumentaryTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "doc-" + Guid.NewGuid().ToString("N"));

        public DocumentaryTests()
        {
            TestSupport.NewGame(_dir);
        }

        public void Dispose()
        {
            TestSupport.EndGame();
        }

        [Fact]
        public void TheScenarioMenuListsTheUnlockedDocumentariesAndOpensTheChapterStoryMenuOfTheOneTapped()
        {
            bool put = false;
            var batch = DataService<long, MasterData>.Instance.NewDataBatch();
            foreach (var id in new long[] { 1, 2, 3 })
            {
                // Documentary n unlocks through unlock story n, whose only story is story n, so
                // each documentary's lock follows a single user flag.
                batch.Put(new MasterDocumentary { Id = id, Name = "Documentary " + id, Description = "About " + id, Type = UnLockStoryType.MISSION, UnlockStoryList = new List<long> { id } });
                batch.Put(new MasterUnlockStory { Id = id, StoryList = new List<StoryEmbedded> { new StoryEmbedded { StoryId = id } } });
            }
            batch.Execute(() => put = true);
            TestSupport.RunUntil(() => put);
            bool parsed = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":{\"UserUnlockStory\":{"
                + "\"1\":{\"_id\":1,\"masterId\":1,\"storyList\":[{\"storyId\":1,\"isUnlocked\":true}]},"
                + "\"2\":{\"_id\":2,\"masterId\":2,\"storyList\":[{\"storyId\":2,\"isUnlocked\":false}]},"
                + "\"3\":{\"_id\":3,\"masterId\":3,\"storyList\":[{\"storyId\":3,\"isUnlocked\":true}]}}}},\"body\":{}}", r => parsed = true);
            TestSupport.RunUntil(() => parsed);

            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<StorySubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var scenario = (SenarioStoryMenuView)new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("SenarioStoryMenu"), MVVMKernelExtensions.CreateViewModel<SenarioStoryMenuViewModel>());
            // Two chapters means documentaries 1 and 3, since story 2 isn't unlocked. A filled
            // title means the first one has been selected.
            TestSupport.RunUntil(() => scenario.SenarioStoryMenu != null && scenario.SenarioStoryMenu.Chapters.Count == 2 && scenario.TmpTitle.text != "");
            Assert.Equal("Documentary 1", scenario.TmpTitle.text);

            // Chapter index 1 is the second one listed, documentary 3.
            Assert.True(EventSystem.Tap(scenario.GetComponentsInChildren<ChapterViewBase>()[1].gameObject));
            Assert.Equal("Documentary 3", scenario.TmpTitle.text);
            Assert.Equal("About 3", scenario.TmpDescription.text);

            // Waits for ButtonCommon to finish processing the chapter tap before the next button
            // is tapped.
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            OpenPopupCommand opened = null;
            // The subscription lasts only for this tap, so later popup commands don't overwrite
            // opened.
            using (uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c => opened = c))
                Assert.True(EventSystem.Tap(scenario.transform.Find("ButtonShowStory").gameObject));
            Assert.Equal(typeof(ChapterStoryMenuViewModel), opened?.ContentType);
            // No layer manager is built here. AfterShow is run by hand on a new view model to see
            // which documentary the command hands to the popup.
            var chapterMenu = MVVMKernelExtensions.CreateViewModel<ChapterStoryMenuViewModel>();
            opened.AfterShow(chapterMenu);
            Assert.Equal(3, chapterMenu.Documentary.Id);
        }
    }
}
