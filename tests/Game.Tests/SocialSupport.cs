using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    // What the social tests share: the server stand-in with their own answers, the user logged in
    // on its socket, and master and user rows put in the data services as the game reads them.
    internal sealed class SocialSupport : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "social-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        /// <summary>The stand-in answering each SubCmd named in answers with its body; the player's data in a new folder.</summary>
        public SocialSupport(params (string subCmd, string body)[] answers)
        {
            int port = TestSupport.FreePort();
            Directory.CreateDirectory(Path.Combine(_dir, "bodies", "subcmd"));
            foreach (var (subCmd, body) in answers)
                File.WriteAllText(Path.Combine(_dir, "bodies", "subcmd", subCmd + ".json"), body);
            _app = TestSupport.StartServer(port, _dir);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            TestSupport.NewGame(Path.Combine(_dir, "player"));
        }

        /// <summary>From now on the stand-in answers that SubCmd with this body.</summary>
        public void Answer(string subCmd, string body)
        {
            File.WriteAllText(Path.Combine(_dir, "bodies", "subcmd", subCmd + ".json"), body);
        }

        public void Dispose()
        {
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            TestSupport.EndGame();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }

        /// <summary>The start's requests: the server setting, then the first launch's registration, authenticated on the socket.</summary>
        public void Login()
        {
            TestSupport.Login();
        }

        /// <summary>The layer of the system popups, as the title scene holds it: the messages the code shows.</summary>
        public static void AddSimpleLayer()
        {
            var layer = new UnityEngine.GameObject("SimpleLayer", typeof(UnityEngine.RectTransform));
            layer.SetActive(false);
            var simpleLayer = layer.AddComponent<SimpleLayer>();
            simpleLayer.LoadingParent = new UnityEngine.GameObject("LoadingParent", typeof(UnityEngine.RectTransform));
            simpleLayer.LoadingParent.transform.SetParent(layer.transform, false);
            simpleLayer.SystemPopupParent = new UnityEngine.GameObject("SystemPopupParent", typeof(UnityEngine.RectTransform));
            simpleLayer.SystemPopupParent.transform.SetParent(layer.transform, false);
            layer.SetActive(true);
        }

        /// <summary>The text of the message the system popup shows, null when none shows.</summary>
        public static string Message()
        {
            foreach (var popup in UnityEngine.Object.FindObjectsOfType<RetryPopupNonUFrame>())
                if (popup.isActiveAndEnabled) return popup.LbContent.text;
            return null;
        }

        /// <summary>Closes the message the system popup shows, as its OK button does.</summary>
        public static void CloseMessage()
        {
            foreach (var popup in UnityEngine.Object.FindObjectsOfType<RetryPopupNonUFrame>())
                if (popup.isActiveAndEnabled) popup.OnClickOk();
        }

        /// <summary>Master rows as the master data sync writes them: {"type": model, "data": {...}}.</summary>
        public static void PutMaster(params string[] rows)
        {
            bool put = false;
            var batch = DataService<long, MasterData>.Instance.NewDataBatch();
            foreach (var row in rows)
            {
                var dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(row);
                var model = (Model<long>)Activator.CreateInstance(typeof(MasterData).Assembly.GetType((string)dict["type"]));
                model.ParseDict((Dictionary<string, object>)dict["data"]);
                typeof(DataBatch<long>).GetMethod("Put").MakeGenericMethod(model.GetType()).Invoke(batch, new object[] { model });
            }
            batch.Execute(() => put = true);
            TestSupport.RunUntil(() => put);
        }

        /// <summary>The stand-in's shipped master row of that type and id (SYNC_MASTER_DATA), as PutMaster takes it.</summary>
        public static string Shipped(string type, long id)
        {
            return MiniJSON.Json.Serialize(((List<object>)HeroGame.DataFile("SYNC_MASTER_DATA")["masterData"]).Cast<Dictionary<string, object>>()
                .Single(row => (string)row["type"] == type && Convert.ToInt64(row["id"]) == id));
        }

        /// <summary>The user's rows, applied as a reply's userContext insertOrUpdateMap.</summary>
        public static void PutUser(string insertOrUpdateMap)
        {
            bool parsed = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":" + insertOrUpdateMap + "},\"body\":{}}", r => parsed = true);
            TestSupport.RunUntil(() => parsed);
        }
    }
}
