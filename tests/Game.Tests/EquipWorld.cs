using System;
using System.Collections.Generic;
using System.IO;
using uFrame.Kernel;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // What the equip area's tests share: the in-process server stand-in (the answers a test writes
    // under subcmd/), a user registered and logged in on the realtime socket, the kernel with the
    // loaders the test names, and the master and user rows the screens read.
    public abstract class EquipWorld : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "equip-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        protected EquipWorld()
        {
            int port = TestSupport.FreePort();
            _app = TestSupport.StartServer(port, _dir);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            Directory.CreateDirectory(Path.Combine(_dir, "bodies", "subcmd"));
            TestSupport.NewGame(Path.Combine(_dir, "player"));
        }

        public void Dispose()
        {
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            TestSupport.EndGame();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }

        /// <summary>The kernel with these loaders, loaded.</summary>
        protected static void LoadKernel(params Type[] loaders)
        {
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            foreach (var loader in loaders)
            {
                kernel.AddComponent(loader);
            }
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
        }

        /// <summary>Registers the user and logs in, authenticated on the realtime socket.</summary>
        protected static void Login()
        {
            TestSupport.Login();
        }

        /// <summary>The server's answer to a socket request: its body and the userContext it sends.</summary>
        protected void Answer(string subCmd, string json)
        {
            File.WriteAllText(Path.Combine(_dir, "bodies", "subcmd", subCmd + ".json"), json);
        }

        /// <summary>Master rows of one type, each a JSON object as the master data writes it.</summary>
        protected static void Master<T>(params string[] rows) where T : MasterModel, new()
        {
            bool put = false;
            var batch = DataService<long, MasterData>.Instance.NewDataBatch();
            foreach (var row in rows)
            {
                var model = new T();
                model.ParseDict((Dictionary<string, object>)MiniJSON.Json.Deserialize(row));
                batch.Put(model);
            }
            batch.Execute(() => put = true);
            TestSupport.RunUntil(() => put);
        }

        /// <summary>The user's records, as a userContext's insertOrUpdateMap writes them.</summary>
        protected static void UserRows(string insertOrUpdateMap)
        {
            bool parsed = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":" + insertOrUpdateMap
                + ",\"deleteMap\":{}},\"body\":{}}", r => parsed = true);
            TestSupport.RunUntil(() => parsed);
        }

        /// <summary>Three pieces of equipment: a level 1 sword (rarity 2), a level 3 staff (rarity 3), a locked armor (rarity 1).</summary>
        protected static void ThreeEquips()
        {
            Master<MasterSettingUser>("{\"id\":1,\"DefaultHeroSlot\":50,\"DefaultEquipSlot\":50,\"DefaultHeroMaterialSlot\":50}");
            Master<MasterEquipCategory>("{\"id\":2401,\"Name\":\"Weapons\",\"SubCategories\":[]}", "{\"id\":2402,\"Name\":\"Armors\",\"SubCategories\":[]}");
            Master<MasterEquip>(
                "{\"id\":2401,\"Name\":\"Short Sword\",\"Type\":\"PWeapon\",\"Rarity\":2,\"Categories\":[2401],\"FixedStats\":[],\"RandomizedStats\":[]}",
                "{\"id\":2402,\"Name\":\"Oak Staff\",\"Type\":\"MWeapon\",\"Rarity\":3,\"Categories\":[2401],\"FixedStats\":[],\"RandomizedStats\":[]}",
                "{\"id\":2403,\"Name\":\"Leather Armor\",\"Type\":\"Armor\",\"Rarity\":1,\"Categories\":[2402],\"FixedStats\":[],\"RandomizedStats\":[]}");
            UserRows("{\"UserEquip\":{"
                + "\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"isLock\":false,\"createTime\":1},"
                + "\"2402\":{\"_id\":2402,\"masterId\":2402,\"level\":3,\"isLock\":false,\"createTime\":2},"
                + "\"2403\":{\"_id\":2403,\"masterId\":2403,\"level\":1,\"isLock\":true,\"createTime\":3}},"
                + "\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1000,\"freeRuby\":10,\"boughtRuby\":0}},"
                + "\"UserInfo\":{\"1\":{\"_id\":1,\"nickname\":\"Player\",\"level\":1,\"expandEquipSlot\":0}}}");
        }
    }
}
