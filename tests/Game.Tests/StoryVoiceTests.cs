using System;
using System.Collections.Generic;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The settings' story voice download: the voices the master resources name and the device lacks
    // are fetched from the server stand-in into the game's files, with the loading popup's count,
    // then the popup closes and the setting records the voices; a second download finds nothing
    // more to fetch.
    [Collection("Engine")]
    public class StoryVoiceTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "voice-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _app;

        public StoryVoiceTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "bodies", "resource", "voice"));
            File.WriteAllText(Path.Combine(_dir, "bodies", "resource", "voice", "v1.ogg"), "voice one");
            File.WriteAllText(Path.Combine(_dir, "bodies", "resource", "voice", "v2.ogg"), "voice two");
            int port = TestSupport.FreePort();
            _app = TestSupport.StartServer(port, _dir);
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(_dir, "player"));
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "player", "db"));
            EngineLoop.Reset();
            Service.ReleaseInstances();
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
            Service.ReleaseInstances();
            _app.DisposeAsync().AsTask().Wait();
            Directory.Delete(_dir, true);
        }

        private static MasterResource Voice(long id, string url, ResourceSubTypeEnum type = ResourceSubTypeEnum.CHARACTER_STORY_VOICE)
        {
            var resource = new MasterResource();
            resource.ParseDict(new Dictionary<string, object> { { "id", id }, { "resource_url", url }, { "resource_sub_type", type.ToString() } });
            return resource;
        }

        [Fact]
        public void TheStoryVoicesAreDownloadedIntoTheGameFilesOnceAndTheSettingKeepsThem()
        {
            bool put = false;
            var batch = DataService<long, MasterData>.Instance.NewDataBatch();
            batch.Put(Voice(1, "voice/v1.ogg"));
            batch.Put(Voice(2, "voice/v2.ogg"));
            batch.Put(Voice(3, "voice/other.ogg", ResourceSubTypeEnum.BATTLE_BACKGROUND));
            batch.Execute(() => put = true);
            TestSupport.RunUntil(() => put);
            new GameObject("Kernel").AddComponent<uFrameKernel>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var popup = MVVMKernelExtensions.CreateViewModel<LoadingCommonPopupViewModel>();
            bool closed = false;
            using (uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c => { c.BeforeShow(popup); c.AfterShow(popup); }))
            using (uFrameKernel.EventAggregator.GetEvent<ClosePopupCommand>().Subscribe(c => closed |= c.ContentType == typeof(LoadingCommonPopupViewModel)))
            {
                bool done = false;
                Service<SettingService>.Instance.ConfirmDownloadStoreVoice(() => done = true);
                TestSupport.RunUntil(() => done);
            }
            Assert.True(closed);
            Assert.Equal("2/2", popup.LoadingText);
            Assert.Equal("voice one", File.ReadAllText(PathHelper.GetResourcePath(1)));
            Assert.True(File.Exists(PathHelper.GetResourcePath(2)));
            Assert.False(File.Exists(PathHelper.GetResourcePath(3)));
            Assert.True(Service<SettingService>.Instance.GetSetting().DownloadStoryVoice);

            int queued = -1;
            Service<MasterResourceService>.Instance.GetDownloadQueueStoryVoice(queue => queued = queue.Count);
            TestSupport.RunUntil(() => queued >= 0);
            Assert.Equal(0, queued);
        }
    }
}
