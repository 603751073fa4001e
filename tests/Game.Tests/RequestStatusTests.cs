/*
 * Runs the game's StartupRequest against an HttpListener owned by this test. The listener answers
 * every path with a JSON envelope of status 200, except a path ending in /checkstartup, which gets
 * the status the test put in _startupStatus. Each path the game asks for is queued in _paths, so a
 * test can see which follow-up calls a status leads to. The constructor points GAME_SERVER_URL at
 * the listener and resets the engine loop and services, and Dispose undoes this. Responses arrive
 * only while the test pumps EngineLoop frames, with short sleeps that give the listener thread
 * time to answer.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Text;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The statuses BaseRequest.ProcessResponse handles itself, for a request the game sends
    // (IntroScene's StartupRequest), answered over HTTP by a listener of this test.
    [Collection("Engine")]
    public class RequestStatusTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Answer fills this on the listener's callback thread while the test thread drains and
        /// reads it, hence a concurrent queue.
        /// </summary>
        private readonly ConcurrentQueue<string> _paths = new ConcurrentQueue<string>();
        /// <summary>
        /// Answer reads this on the listener thread, so Startup sets it before it sends the
        /// request.
        /// </summary>
        private int _startupStatus;

        public RequestStatusTests()
        {
            int port = TestSupport.FreePort();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            // Arms the first accept; Answer re-arms for each later request.
            _listener.BeginGetContext(Answer, null);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            // Resetting the loop and releasing service instances keeps state from an earlier test
            // in the Engine collection out of this one, such as MaintenanceService's state.
            EngineLoop.Reset();
            Service.ReleaseInstances();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            Service.ReleaseInstances();
            _listener.Close();
        }

        private void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            // Re-arming right after the accept keeps later requests answered. Once Dispose closes
            // the listener, EndGetContext throws, and the callback returns without re-arming,
            // which ends the chain.
            try { context = _listener.EndGetContext(result); _listener.BeginGetContext(Answer, null); }
            catch (Exception) { return; }
            string path = context.Request.Url.AbsolutePath;
            _paths.Enqueue(path);
            // Only the startup check gets the chosen status; getsetting and any other path gets
            // 200.
            int status = path.EndsWith("/checkstartup") ? _startupStatus : 200;
            // The status travels in the JSON body, not as the HTTP status code.
            byte[] json = Encoding.UTF8.GetBytes("{\"status\":" + status + ",\"message\":\"\",\"body\":{}}");
            context.Response.OutputStream.Write(json, 0, json.Length);
            context.Response.Close();
        }

        // Sends the startup check with the given answer; gives the paths the game asked for.
        private string[] Startup(int status)
        {
            _startupStatus = status;
            // Empties the queue so the returned array holds only the paths sent by this call.
            while (_paths.TryDequeue(out _)) { }
            bool called = false;
            // Both callbacks set called. The assert below expects neither to run, because
            // ProcessResponse deals with these statuses without handing them to the caller.
            new StartupRequest().Request<StartupResponse>(r => called = true, e => called = true);
            // Thirty frames with 5 ms sleeps give the request and any follow-up request time to
            // complete.
            for (int i = 0; i < 30; i++)
            {
                EngineLoop.RunFrame();
                System.Threading.Thread.Sleep(5);
            }
            Assert.False(called);
            return _paths.ToArray();
        }

        [Fact]
        public void MaintenanceAndForcedUpdateFetchTheSettingAndABanSendsTheGameToTheTitle()
        {
            var maintenance = Service<MaintenanceService>.Instance;
            // A 503 answer makes the game fetch the setting after the startup check, and
            // maintenance state stays None.
            Assert.Equal(new[] { "/api/system/checkstartup", "/api/system/getsetting" }, Startup(503));
            Assert.Equal(MaintenanceService.MaintenanceServiceState.None, maintenance.State);

            Assert.Equal(new[] { "/api/system/checkstartup", "/api/system/getsetting" }, Startup(426));
            Assert.Equal(MaintenanceService.MaintenanceServiceState.None, maintenance.State);

            // A 423 answer sends no getsetting and puts maintenance into BanAccount.
            Assert.Equal(new[] { "/api/system/checkstartup" }, Startup(423));
            Assert.Equal(MaintenanceService.MaintenanceServiceState.BanAccount, maintenance.State);

            // Once the game is going back to the title, maintenance shows nothing more.
            Assert.Equal(new[] { "/api/system/checkstartup" }, Startup(503));
        }

        [Fact]
        public void AnOtherStatusGoesToTheCallersErrorWhenTheRequestShowsNoMessage()
        {
            // The test sets 410 directly because it sends its own request instead of calling
            // Startup.
            _startupStatus = 410;
            StatusCode? error = null;
            var request = new StartupRequest();
            // With message errors disabled, the request gives the status to the caller's error
            // callback instead of showing it.
            request.SetDisableMessageError(true);
            request.Request<StartupResponse>(r => Assert.Fail("success"), e => error = e);
            // The loop stops as soon as the error callback has run.
            for (int i = 0; i < 30 && error == null; i++)
            {
                EngineLoop.RunFrame();
                System.Threading.Thread.Sleep(5);
            }
            // The caller receives the 410 answer as SYSTEM_USER_INVALID.
            Assert.Equal(StatusCode.SYSTEM_USER_INVALID, error);
        }
    }
}
