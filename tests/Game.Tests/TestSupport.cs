extern alias server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // What several tests share: running frames until something holds, and the in-process server
    // stand-in on a free port.
    internal static class TestSupport
    {
        /// <summary>
        /// Runs frames, a little real time apart so that answers from other threads can land, until done
        /// holds (at most 300 frames, or longer while less than 20 s of real time have passed: the first
        /// server of a run is slow to answer).
        /// </summary>
        public static void RunUntil(Func<bool> done)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; (i < 300 || clock.Elapsed.TotalSeconds < 20) && !done(); i++)
            {
                Frame(TimeSpan.FromMilliseconds(5));
            }
            Assert.True(done());
        }

        /// <summary>The start's requests: the server setting, then the first launch's registration, authenticated on the socket.</summary>
        public static void Login()
        {
            bool started = false, loggedIn = false;
            new StartupRequest().Request<StartupResponse>(r => started = true, e => Assert.Fail("startup " + e));
            TestSupport.RunUntil(() => started);
            Service<UserMetaService>.Instance.Login(string.Empty, (nickname, email) => loggedIn = true, e => Assert.Fail("login " + e));
            TestSupport.RunUntil(() => loggedIn);
        }

        private const System.Reflection.BindingFlags Hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;

        /// <summary>
        /// One frame, then the given gap of real time; while the game's socket is opening or waits for an
        /// answer (a request's or its ping's), a frame's length instead: the socket's time-outs
        /// count game time, and a busy machine answers later than frames run.
        /// </summary>
        public static void Frame(TimeSpan gap)
        {
            EngineLoop.RunFrame();
            System.Threading.Thread.Sleep(SocketWaits() ? TimeSpan.FromSeconds(EngineLoop.FrameSeconds) : gap);
        }

        private static bool SocketWaits()
        {
            var api = typeof(Service<ApiRealtimeClient>).GetField("_instance", Hidden).GetValue(null);
            if (api == null) return false;
            var client = typeof(ApiRealtimeClient).GetField("_client", Hidden).GetValue(api);
            var connection = (RealtimeNamespace.ConnectionManager)client.GetType().GetField("_connectionManager", Hidden).GetValue(client);
            var requests = client.GetType().GetField("_requestManager", Hidden).GetValue(client);
            return connection.State == RealtimeNamespace.ConnectionState.Connecting
                || typeof(RealtimeNamespace.ConnectionManager).GetField("_pingRequest", Hidden).GetValue(connection) != null
                || ((System.Collections.ICollection)requests.GetType().GetField("_requests", Hidden).GetValue(requests)).Count > 0;
        }

        /// <summary>Taps the object at path below view ("." the view's own) once the buttons' shared guard lets it.</summary>
        public static void Tap(Component view, string path)
        {
            RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(path == "." ? view.gameObject : view.transform.Find(path).gameObject));
        }

        /// <summary>
        /// A new game for a test: the engine, the buttons' shared guard and the services reset, the
        /// texts table read as the start reads it (IntroScene.PreloadLocalize), and the player's data
        /// in dir (PathHelper pointed at it, which keeps the first folder it reads) with the local
        /// store opened there.
        /// </summary>
        public static void NewGame(string dir)
        {
            EngineLoop.Reset();
            // The requests' retry popup is one for all (BaseRequest's statics): one an earlier game
            // left unanswered went with the engine's objects and its OK never runs, so every failed
            // request of this game would be queued behind it with no popup, and its test would wait
            // out in silence.
            typeof(BaseRequest).GetField("_allowShowRetry", Hidden).SetValue(null, true);
            typeof(BaseRequest).GetField("_isInRetry", Hidden).SetValue(null, false);
            ((Queue<Action>)typeof(BaseRequest).GetField("QueueRetry", Hidden).GetValue(null)).Clear();
            ButtonCommon.Reset();
            Service.ReleaseInstances();
            Singleton<Localize>.Instance.ReloadStreamingAsset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(dir, "db"));
            Singleton<DBManager>.Instance.Init();
            RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        /// <summary>The end of a test's game: no data folder, the engine and the services reset.</summary>
        public static void EndGame()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
            Service.ReleaseInstances();
            // The game's download manager is kept for the app's life, but the engine's reset destroys
            // it: the next test's game makes its own.
            typeof(DownloadManager).GetField("_instance", Hidden).SetValue(null, null);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The server stand-in, started on that port with its test data and users under dir. Its
        /// client starts as a fresh install: the user records an earlier test left in the data
        /// service's memory (user models have no table, so a new data folder keeps them) are dropped.
        /// </summary>
        public static Microsoft.AspNetCore.Builder.WebApplication StartServer(int port, string dir)
        {
            foreach (var type in typeof(UserModel).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(UserModel))))
                DataService<long, UserData>.Instance.SyncIds(type.Name, new HashSet<long>());
            var app = server::GameServer.Stand.Build(port, Path.Combine(dir, "bodies"), Path.Combine(dir, "users"));
            app.StartAsync().Wait();
            return app;
        }
    }
}
