/*
 * Each test starts a fresh game in its own temporary folder and builds the common scene, keeping
 * the layer manager's view model to watch. Popups and screens are opened by publishing commands on
 * the uFrame kernel. Each test then runs frames until the popup's view is shown and the layer
 * manager has no pending tasks, before it taps a button or presses Escape. It then checks the
 * callers' callbacks and what the layer manager holds. Dispose ends the game before deleting its
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestSupport;

namespace Game.Tests
{
    // The layer manager's system popups (LayerManagerController's handlers, the popups' controllers
    // and prefabs) and the back key's closing of the top layer.
    [Collection("Engine")]
    public class SystemPopupTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder; the "N"
        /// format gives 32 hex digits with no dashes.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "popup-" + Guid.NewGuid().ToString("N"));
        private readonly LayerManagerViewModel _layers;

        public SystemPopupTests()
        {
            // NewGame resets the engine and the services, so the scene is built only after it, on
            // the fresh game.
            TestSupport.NewGame(_dir);
            _layers = CommonScene.Build(typeof(CommonSubSystemLoader));
        }

        public void Dispose()
        {
            // EndGame unsets GAME_DATA_DIR and resets the engine first; only then is the folder,
            // with the db store NewGame opened in it, removed recursively.
            TestSupport.EndGame();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Back presses Escape only once no button is busy, no screen is opening and the layer task
        /// queue is empty. RunUntil asserts that state, so a stack that never settles fails the
        /// test here rather than at the key press.
        /// </summary>
        private void Back()
        {
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing && !_layers.InProgressScreen && _layers.Tasks.Count == 0);
            Input.PressKey(KeyCode.Escape);
        }

        [Fact]
        public void TheBackKeyClosesThePopupThenTheScreenAndNotWhileLoading()
        {
            uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = typeof(SettingPanelViewModel) });
            TestSupport.RunUntil(() => CommonScene.Shown<SettingPanelView>() != null && !_layers.InProgressScreen);
            uFrameKernel.Instance.Publish(new OpenPopupCommand { ContentType = typeof(WebViewPopupViewModel) });
            TestSupport.RunUntil(() => _layers.CurrentPopup == typeof(WebViewPopupViewModel));

            // With the loading popup over the web view popup, the back key must do nothing.
            uFrameKernel.Instance.Publish(new OpenLoadingPopupCommand());
            TestSupport.RunUntil(() => _layers.HasLoadingPopup());
            Back();
            // Back has already waited for a settled stack, so these 10 frames give the Escape
            // press time to act if it would; the web view popup must still be current afterwards.
            for (int i = 0; i < 10; i++) EngineLoop.RunFrame();
            Assert.Equal(typeof(WebViewPopupViewModel), _layers.CurrentPopup);
            uFrameKernel.Instance.Publish(new CloseLoadingPopupCommand());
            TestSupport.RunUntil(() => !_layers.HasLoadingPopup());

            // The first Escape after loading closes only the popup, leaving the setting screen
            // current; the second then closes the screen.
            Back();
            TestSupport.RunUntil(() => _layers.CurrentPopup == null);
            Assert.Equal(typeof(SettingPanelViewModel), _layers.CurrentScreen);
            Back();
            TestSupport.RunUntil(() => _layers.CurrentScreen == null);
        }

        [Fact]
        public void AConfirmAnswersItsCallerAndCloses()
        {
            var answers = new List<string>();
            // Both answers go into one list, so the final check proves that only Yes ran, and only
            // once.
            uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand { Content = "Sure?", CallbackYes = () => answers.Add("yes"), CallbackNo = () => answers.Add("no") });
            // Waiting for the task queue as well as the view lets the tap come after the opening
            // has finished.
            TestSupport.RunUntil(() => CommonScene.Shown<ConfirmPopupSystemView>() != null && _layers.Tasks.Count == 0);
            var confirm = CommonScene.Shown<ConfirmPopupSystemView>();
            Assert.Equal("Sure?", confirm._TextContent.text);

            Tap(confirm, "YesButton");
            TestSupport.RunUntil(() => !_layers.HasSystemPopup());
            Assert.Equal(new[] { "yes" }, answers);
        }

        [Fact]
        public void RetryShowsTheLastOfItsQueueAndRunsEachActionOnce()
        {
            var done = new List<int>();
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand { Content = "first", Action = () => done.Add(1) });
            // The second command arrives while the first is still queued. The shown view must
            // carry the last content and status code, yet one OK must run both actions in queue
            // order: 1, then 2.
            uFrameKernel.Instance.Publish(new OpenRetryPopupCommand { Content = "second", StatusCode = "[7]", Action = () => done.Add(2) });
            TestSupport.RunUntil(() => CommonScene.Shown<RetryPopupSystemView>() != null && _layers.Tasks.Count == 0);
            var retry = CommonScene.Shown<RetryPopupSystemView>();
            Assert.Equal("second", retry._TextContent.text);
            Assert.Equal("[7]", retry.StatusCode.text);

            Tap(retry, "OkButton");
            TestSupport.RunUntil(() => !_layers.HasSystemPopup());
            Assert.Equal(new[] { 1, 2 }, done);
        }

        [Fact]
        public void TheInputPopupHandsTheTypedTextToItsCaller()
        {
            string entered = null;
            uFrameKernel.Instance.Publish(new OpenInputPopupCommand { Title = "Name", DefaultData = "Player", Enter = text => entered = text });
            TestSupport.RunUntil(() => CommonScene.Shown<InputPopupSystemView>() != null && _layers.Tasks.Count == 0);
            var input = CommonScene.Shown<InputPopupSystemView>();
            Assert.Equal("Player", input._InputField.text);

            // The field is overwritten before submitting, so Enter must receive the field's text
            // at submit time, not the default.
            input._InputField.text = "Hero";
            Tap(input, "ButtonSubmit");
            TestSupport.RunUntil(() => !_layers.HasSystemPopup());
            Assert.Equal("Hero", entered);
        }

        [Fact]
        public void APopupThatAnAfterCloseShowsTakesTapsWhileInputIsLocked()
        {
            // Input locked as while a request runs; each system popup lets taps through.
            new GameObject("EventSystem").AddComponent<EventSystem>();
            // Reset sits in the finally block, so the lock is undone even when an assertion fails.
            EventSystemManager.Instance.Lock();
            try
            {
                string entered = null;
                uFrameKernel.Instance.Publish(new OpenInputPopupCommand { Title = "Name", DefaultData = "Player", Enter = text => entered = text });
                TestSupport.RunUntil(() => CommonScene.Shown<InputPopupSystemView>() != null && _layers.Tasks.Count == 0);
                uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand { Content = "Sure?" });
                TestSupport.RunUntil(() => CommonScene.Shown<ConfirmPopupSystemView>() != null && _layers.Tasks.Count == 0);
                var input = CommonScene.Shown<InputPopupSystemView>();
                var confirm = CommonScene.Shown<ConfirmPopupSystemView>();
                // Closing the confirm now reopens the input popup with "Hero" as its default.
                // Submitting it untouched only yields "Hero" if the popup shown from AfterClose
                // accepted the tap while input stayed locked.
                confirm.ConfirmPopupSystem.AfterClose = () => input.InputPopupSystem.ExecuteShowInput(new OpenInputPopupCommand { Title = "Name", DefaultData = "Hero", Enter = text => entered = text });

                Tap(confirm, "NoButton");
                TestSupport.RunUntil(() => !confirm.ConfirmPopupSystem.Visible && _layers.Tasks.Count == 0);
                Tap(input, "ButtonSubmit");
                TestSupport.RunUntil(() => !_layers.HasSystemPopup());
                Assert.Equal("Hero", entered);
            }
            finally
            {
                EventSystemManager.Instance.Reset();
            }
        }

        [Fact]
        public void AnAlertShowsItsTextAndClosesItselfAfterThreeSeconds()
        {
            uFrameKernel.Instance.Publish(new OpenAlertPopupCommand { Content = "Locked" });
            TestSupport.RunUntil(() => CommonScene.Shown<AlertPopupSystemView>() != null && _layers.Tasks.Count == 0);
            Assert.Equal("Locked", CommonScene.Shown<AlertPopupSystemView>()._TextContent.text);
            // Time.time is game time. At 1/30 s a frame, 3 s is about 90 frames, well inside
            // RunUntil's 300.
            float opened = Time.time;

            TestSupport.RunUntil(() => !_layers.HasSystemPopup());
            // The range allows half a second either way for frame granularity around the three
            // seconds.
            Assert.InRange(Time.time - opened, 2.5f, 3.5f);
        }
    }
}
