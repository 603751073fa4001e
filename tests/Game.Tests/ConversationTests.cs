using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // A story plays its conversation through ConversationManager and the dialog prefab: each scene
    // shows its speakers and lines, a tap shows a typing line whole and the next goes on, skip ends
    // the story; a story to be kept sends CONVERSATION_UPDATE when it ends, and the answer's
    // userContext puts it in the user's records, so it is no longer new.
    [Collection("Engine")]
    public class ConversationTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "conv-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        public ConversationTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "bodies", "subcmd"));
            File.WriteAllText(Path.Combine(_dir, "bodies", "subcmd", "CONVERSATION_UPDATE.json"), "{\"userContext\":{\"insertOrUpdateMap\":{\"UserConversation\":{\"8\":"
                + "{\"_id\":8,\"conversationId\":10,\"locatedId\":5,\"screenType\":\"Mission\",\"status\":\"Done\"}}},\"deleteMap\":{}}}");
            int port = TestSupport.FreePort();
            _app = TestSupport.StartServer(port, _dir);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(_dir, "player"));
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "player", "db"));
            EngineLoop.Reset();
            ButtonCommon.Reset();
            Service.ReleaseInstances();
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Service<ApiRealtimeClient>.Instance.DisconnectWithoutCallback();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
            Service.ReleaseInstances();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }

        private static MasterStoryScene Scene(long id, StorySceneType type, long character, MasterAlign align, string message, long character2 = 0, string message2 = null)
        {
            var scene = new MasterStoryScene();
            scene.ParseDict(new Dictionary<string, object>
            {
                { "id", id }, { "Type", (long)type }, { "Character1", character }, { "Character1Align", (long)align }, { "Character1Message", message },
                { "Character1Highlight", true }, { "Character1Position", new Dictionary<string, object> { { "scale", 1.0 } } },
                { "Character2", character2 }, { "Character2Align", (long)MasterAlign.Right }, { "Character2Message", message2 },
                { "Character2Position", new Dictionary<string, object> { { "scale", 1.0 } } }
            });
            return scene;
        }

        [Fact]
        public void AStoryShowsItsLinesTapsGoOnSkipEndsItAndItsEndIsKeptInTheUserRecords()
        {
            bool ready = false;
            new StartupRequest().Request<StartupResponse>(r => Service<UserMetaService>.Instance.Login(string.Empty, (n, e) => ready = true, e => Assert.Fail("login " + e)), e => Assert.Fail("startup " + e));
            TestSupport.RunUntil(() => ready);
            bool put = false;
            var batch = DataService<long, MasterData>.Instance.NewDataBatch();
            batch.Put(new MasterStoryCharacter { Id = 1, Name = "Aya", Image = 1 });
            batch.Put(new MasterStoryCharacter { Id = 2, Name = "Ren", Image = 2 });
            batch.Put(new MasterStory { Id = 10, Scenes = new List<long> { 11, 12, 13 } });
            batch.Put(Scene(11, StorySceneType.Map1Char, 1, MasterAlign.Left, "Where does this road lead?"));
            batch.Put(Scene(12, StorySceneType.Map2Char, 1, MasterAlign.Left, "Stay close.", 2, "I always do."));
            batch.Put(Scene(13, StorySceneType.Battle, 2, MasterAlign.Right, "Here they come!"));
            batch.Execute(() => put = true);
            TestSupport.RunUntil(() => put);

            new GameObject("Kernel").AddComponent<uFrame.Kernel.uFrameKernel>();
            TestSupport.RunUntil(() => uFrame.Kernel.uFrameKernel.IsKernelLoaded);
            var audio = new GameObject("AudioManager");
            audio.SetActive(false);
            audio.AddComponent<AudioManager>().Mixer = new UnityEngine.Audio.AudioMixer();
            audio.SetActive(true);
            var manager = Singleton<ConversationManager>.Instance;
            manager.OnSetCanvasParent(new GameObject("Home", typeof(RectTransform)).transform);
            EngineLoop.RunFrames(10);
            Assert.True(Service<StoryService>.Instance.IsNewConversation(10, 5, StoryScreenType.Mission));

            bool ended = false;
            manager.ShowStoryById(10, 5, StoryScreenType.Mission, true, false, () => ended = true);
            var dialog = manager.DialogConversation;
            Func<string[]> shown = () => dialog.GetComponentsInChildren<TMPro.TextMeshProUGUI>()
                .Where(t => t.transform.parent.parent.parent.localScale != Vector3.zero && t.text != "").Select(t => t.text).ToArray();
            var clickable = dialog.transform.Find("ConversationContent/Clickable").gameObject;
            // A line is typed a few letters at a time; the tap icon shows once it is whole.
            Func<bool> typed = () => dialog.GetComponentsInChildren<Transform>().Any(t => t.name == "SkipIcon" && t.gameObject.activeInHierarchy && t.parent.parent.parent.localScale != Vector3.zero);
            TestSupport.RunUntil(() => shown().Contains("Where does this road lead?") && typed());
            Assert.Equal(new[] { "Aya", "Where does this road lead?" }, shown());

            Assert.True(EventSystem.Tap(clickable));
            EngineLoop.RunFrames(3);
            Assert.True(EventSystem.Tap(clickable));
            Assert.Equal(new[] { "Aya", "Stay close.", "Ren" }, shown());
            TestSupport.RunUntil(() => typed());
            Assert.True(EventSystem.Tap(clickable));
            TestSupport.RunUntil(() => shown().Contains("I always do."));

            Assert.True(EventSystem.Tap(dialog.transform.Find("ButtonSkip").gameObject));
            TestSupport.RunUntil(() => ended && !Service<StoryService>.Instance.IsNewConversation(10, 5, StoryScreenType.Mission));
            Assert.False(manager.HasConversation);
        }
    }
}
