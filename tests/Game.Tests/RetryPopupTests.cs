/*
 * Tests SimpleLayer's system popups on a layer that Layer() builds without a scene. In the retry
 * tests, nothing listens on _port at first, so requests fail. The test waits for the retry popup,
 * then starts the listener and taps OK, and checks that the queued requests are sent again and
 * succeed. The listener answers every request with a status-200 envelope and counts it in _asked.
 * Before each test the constructor resets the engine loop, button state, services, any leftover
 * SimpleLayer, and BaseRequest's static retry flag and queue, reached through reflection because
 * they are private statics that outlive a test. The confirm test checks the popup's text and that
 * No runs the no callback and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Net;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The title scene's SimpleLayer popups: a request that finds no server offers retry, whose
    // button sends the request again once the server answers; a confirm answers its caller.
    [Collection("Engine")]
    public class RetryPopupTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// The port is chosen at construction, but the listener starts only partway through a test,
        /// so the first requests find nothing listening.
        /// </summary>
        private readonly int _port = TestSupport.FreePort();
        /// <summary>
        /// Answer increments this on the listener thread; the tests read it only after RunUntil has
        /// seen the request's callback run.
        /// </summary>
        private int _asked;

        public RetryPopupTests()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + _port);
            EngineLoop.Reset();
            ButtonCommon.Reset();
            Service.ReleaseInstances();
            // Destroys a leftover layer so that SimpleLayer.Instance is the layer the test builds.
            if (SimpleLayer.Instance != null) SimpleLayer.Instance.ForceDestroy();
            // A request that failed in an earlier test with no SimpleLayer to show its popup leaves
            // the static retry queue waiting for a tap that never comes; the game never runs so.
            typeof(BaseRequest).GetField("_allowShowRetry", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            ((Queue<Action>)typeof(BaseRequest).GetField("QueueRetry", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            if (SimpleLayer.Instance != null) SimpleLayer.Instance.ForceDestroy();
            EngineLoop.Reset();
            Service.ReleaseInstances();
            _listener.Close();
        }

        private void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            // Same accept-and-re-arm chain as in RequestStatusTests; a closed listener ends it.
            try { context = _listener.EndGetContext(result); _listener.BeginGetContext(Answer, null); }
            catch (Exception) { return; }
            _asked++;
            byte[] json = Encoding.UTF8.GetBytes("{\"status\":200,\"message\":\"\",\"body\":{}}");
            context.Response.OutputStream.Write(json, 0, json.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Builds a minimal SimpleLayer with the two parents that its popups and loading view need.
        /// </summary>
        private static SimpleLayer Layer()
        {
            var root = new GameObject("SimpleLayer", typeof(RectTransform));
            // The root stays inactive until both parents are assigned. Unity defers a component's
            // Awake on an inactive object until the object is activated, so the layer starts up
            // with its parents already set.
            root.SetActive(false);
            var layer = root.AddComponent<SimpleLayer>();
            layer.SystemPopupParent = new GameObject("SystemPopupParent", typeof(RectTransform));
            layer.SystemPopupParent.transform.SetParent(root.transform, false);
            layer.LoadingParent = new GameObject("LoadingParent", typeof(RectTransform));
            layer.LoadingParent.transform.SetParent(root.transform, false);
            root.SetActive(true);
            return layer;
        }

        [Fact]
        public void ARequestWithNoServerOffersRetryWhichSendsItAgain()
        {
            var layer = Layer();
            bool started = false;
            new StartupRequest().Request<StartupResponse>(r => started = true, e => Assert.Fail("error " + e));
            // RunUntil pumps frames until the failed request has shown the retry popup.
            TestSupport.RunUntil(() => layer.IsShowingSystemPopup());
            var retry = layer.NotifyPopup;
            Assert.False(started);
            // The retry popup carries a non-empty message.
            Assert.False(string.IsNullOrEmpty(retry.LbContent.text));

            // The listener starts only now, so the retry's resend is the first request that
            // reaches it.
            _listener.Prefixes.Add($"http://127.0.0.1:{_port}/");
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
            // The tap below must succeed, so the test first waits until ButtonCommon is no longer
            // processing.
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(retry.OkButton.gameObject));
            TestSupport.RunUntil(() => started);
            // Exactly one request arrived, the resend.
            Assert.Equal(1, _asked);
            // The popup closes after the retry succeeds.
            Assert.False(layer.IsShowingSystemPopup());
        }

        // A request that fails while the reset popup shows gets no retry popup of its own; the next
        // failure once it is gone offers retry, which sends both.
        [Fact]
        public void AFailureWhileTheResetPopupShowsStillLetsTheNextFailureOfferRetry()
        {
            var layer = Layer();
            // Reads the private static retry queue to watch the first failure being queued.
            var queue = (Queue<Action>)typeof(BaseRequest).GetField("QueueRetry", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            bool first = false, second = false;
            // With the reset popup flagged as showing, a failed request is queued without a popup.
            // The finally block clears the flag even if an assert fails, so later tests are not
            // affected.
            RealtimeHelper.AlreadyShowResetPopup = true;
            try
            {
                new StartupRequest().Request<StartupResponse>(r => first = true, e => Assert.Fail("error " + e));
                // The first request has failed and waits in the queue, and no popup appeared.
                TestSupport.RunUntil(() => queue.Count == 1);
                Assert.False(layer.IsShowingSystemPopup());
            }
            finally
            {
                RealtimeHelper.AlreadyShowResetPopup = false;
            }

            // This second failure happens with the flag cleared, so it shows the retry popup.
            new StartupRequest().Request<StartupResponse>(r => second = true, e => Assert.Fail("error " + e));
            TestSupport.RunUntil(() => layer.IsShowingSystemPopup());
            _listener.Prefixes.Add($"http://127.0.0.1:{_port}/");
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(layer.NotifyPopup.OkButton.gameObject));
            TestSupport.RunUntil(() => first && second);
            // One tap resent both queued requests, so the server saw two requests.
            Assert.Equal(2, _asked);
        }

        [Fact]
        public void AConfirmShowsItsQuestionAndAnswersNo()
        {
            var layer = Layer();
            string answer = null;
            // Confirm shows its popup at once, so the asserts follow without pumping any frame.
            RequestHelper.Confirm("Log out?", () => answer = "yes", () => answer = "no");
            var confirm = layer.ConfirmPopup;
            Assert.True(layer.IsShowingSystemPopup());
            Assert.Equal("Log out?", confirm.LbContent.text);

            // Tapping No runs only the no callback and closes the popup.
            Assert.True(EventSystem.Tap(confirm.NoButton.gameObject));
            Assert.Equal("no", answer);
            Assert.False(layer.IsShowingSystemPopup());
        }
    }
}
