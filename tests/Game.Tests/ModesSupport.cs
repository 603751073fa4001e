using System;
using System.Collections.Generic;
using System.IO;
using uFrame.Kernel;
using UnityEngine;

namespace Game.Tests
{
    // What the modes tests share: a fresh data store, master rows written as the server stand-in's
    // SYNC_MASTER_DATA rows, the user's records as an answer's userContext, and the kernel with the
    // loaders a test needs.
    internal sealed class ModesGame : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "modes-" + Guid.NewGuid().ToString("N"));

        public ModesGame()
        {
            EngineLoop.Reset();
            ButtonCommon.Reset();
            Service.ReleaseInstances();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dir);
            Directory.CreateDirectory(Path.Combine(_dir, "db"));
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Service.ReleaseInstances();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
        }

        /// <summary>Rows as { "type": ..., "id": ..., "data": {...} }, put in the master data as the sync puts them.</summary>
        public void Master(string rows)
        {
            var list = (List<object>)MiniJSON.Json.Deserialize("[" + rows + "]");
            int put = 0;
            foreach (Dictionary<string, object> row in list)
            {
                DataService<long, MasterData>.Instance.Put((string)row["type"], Convert.ToInt64(row["id"]), (Dictionary<string, object>)row["data"], _ => put++);
            }
            TestSupport.RunUntil(() => put == list.Count);
        }

        /// <summary>The user's records as an answer's insertOrUpdateMap, applied as every answer's is.</summary>
        public void User(string insertOrUpdateMap)
        {
            bool parsed = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":" + insertOrUpdateMap
                + ",\"deleteMap\":{}},\"body\":{}}", r => parsed = true);
            TestSupport.RunUntil(() => parsed);
        }

        public void Kernel(params Type[] loaders)
        {
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            foreach (var loader in loaders)
            {
                kernel.AddComponent(loader);
            }
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
        }

        /// <summary>The audio manager that the title scene holds, which some views play through.</summary>
        public void Audio()
        {
            var audio = new GameObject("AudioManager");
            audio.SetActive(false);
            audio.AddComponent<AudioManager>().Mixer = new UnityEngine.Audio.AudioMixer();
            audio.SetActive(true);
        }

        /// <summary>The commands of type T published while act runs and the frames after it.</summary>
        public List<T> Published<T>(Action act, int frames = 5)
        {
            var seen = new List<T>();
            using (uFrameKernel.EventAggregator.GetEvent<T>().Subscribe(new Observer<T>(seen.Add)))
            {
                act();
                for (int i = 0; i < frames; i++)
                {
                    EngineLoop.RunFrame();
                }
            }
            return seen;
        }

        private sealed class Observer<T> : IObserver<T>
        {
            private readonly Action<T> _next;
            public Observer(Action<T> next) { _next = next; }
            public void OnNext(T value) { _next(value); }
            public void OnError(Exception error) { throw error; }
            public void OnCompleted() { }
        }
    }
}
