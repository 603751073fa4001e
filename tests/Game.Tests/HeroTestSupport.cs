using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using uFrame.Kernel;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // What the hero tests share: a data folder with DBManager opened, the kernel with every system
    // loader and service of the game (as the common scene holds them), and the rows of the server
    // stand-in's data files put into the master and user data caches as the sync puts them. Given
    // the names of some of its data files, the server stand-in runs in-process too, answering the
    // socket requests with those files, the user registered and logged in.
    internal sealed class HeroGame : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "hero-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        public HeroGame(params string[] answers)
        {
            if (answers.Length > 0)
            {
                int port = TestSupport.FreePort();
                _app = TestSupport.StartServer(port, _dir);
                Directory.CreateDirectory(Path.Combine(_dir, "bodies", "subcmd"));
                foreach (var name in answers)
                    File.Copy(DataPath(name), Path.Combine(_dir, "bodies", "subcmd", name + ".json"));
                Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            }
            TestSupport.NewGame(Path.Combine(_dir, "player"));
            if (_app != null) TestSupport.Login();
            PutRows();

            var kernel = new GameObject("Kernel");
            kernel.SetActive(false);
            kernel.AddComponent<uFrameKernel>();
            var types = typeof(HeroBoxController).Assembly.GetTypes();
            foreach (var kind in new[] { typeof(SystemLoader), typeof(SystemServiceMonoBehavior) })
                foreach (var type in types.Where(t => kind.IsAssignableFrom(t) && t != kind && !t.IsAbstract && !t.IsGenericType
                                                      && !t.Name.EndsWith("Base") && !types.Any(s => s.BaseType == t)))
                    kernel.AddComponent(type);
            kernel.SetActive(true);
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
        }

        public void Dispose()
        {
            if (_app != null)
            {
                Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
                Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            }
            TestSupport.EndGame();
            if (_app != null)
            {
                _app.DisposeAsync().AsTask().Wait();
                Directory.Delete(_dir, true);
            }
        }

        /// <summary>The stand-in's data file of that name (data/subcmd/NAME.json), read as the client reads an answer.</summary>
        public static Dictionary<string, object> DataFile(string name)
        {
            return Parser.GetDict(File.ReadAllText(DataPath(name)));
        }

        private static string DataPath(string name)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "Server", "data"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "stubs", "Server", "data", "subcmd", name + ".json");
        }

        private static void PutRows()
        {
            foreach (Dictionary<string, object> row in (List<object>)DataFile("SYNC_MASTER_DATA")["masterData"])
                DataService<long, MasterData>.Instance.PutCache((string)row["type"], Parser.GetLong(row, "id"), (Dictionary<string, object>)row["data"]);
            foreach (var model in (Dictionary<string, object>)DataFile("SYNC_GET_ALL_USER_DATA")["userData"])
                foreach (Dictionary<string, object> row in (List<object>)model.Value)
                    DataService<long, UserData>.Instance.PutCache(model.Key, Parser.GetLong(row, "_id"), row);
        }

        /// <summary>Applies the userContext of the stand-in's answer to that request, as a reply is read.</summary>
        public static void Answer(string subCmd)
        {
            var file = DataFile(subCmd);
            file["status"] = 200L;
            bool done = false;
            RequestHelper.ParseJson<EmptyApiResponse>(MiniJSON.Json.Serialize(file), r => done = true);
            TestSupport.RunUntil(() => done);
        }

        /// <summary>The last event of that type published while the action ran.</summary>
        public static T Published<T>(Action action) where T : class
        {
            T seen = null;
            using (uFrameKernel.EventAggregator.GetEvent<T>().Subscribe(e => seen = e))
                action();
            return seen;
        }
    }
}
