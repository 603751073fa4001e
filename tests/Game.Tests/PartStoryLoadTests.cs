using System;
using System.Collections.Generic;
using System.IO;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // PartStoryController.LoadPartStory through StorySubSystemLoader: a part with a first story is
    // unlocked, and counts as viewed once the user's record of that story says so.
    [Collection("Engine")]
    public class PartStoryLoadTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "part-" + Guid.NewGuid().ToString("N"));

        public PartStoryLoadTests()
        {
            EngineLoop.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", _dir);
            PathHelper.InitPath();
            Directory.CreateDirectory(Path.Combine(_dir, "db"));
            Singleton<DBManager>.Instance.Init();
            TestSupport.RunUntil(() => Singleton<DBManager>.Instance.InitSuccess);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", null);
            EngineLoop.Reset();
        }


        [Fact]
        public void APartWithAFirstStoryIsUnlockedAndViewedAsTheUserRecordSays()
        {
            bool put = false;
            var batch = DataService<long, MasterData>.Instance.NewDataBatch();
            batch.Put(new MasterUnlockStory { Id = 7, StoryList = new List<StoryEmbedded> { new StoryEmbedded { StoryId = 70 } } });
            batch.Execute(() => put = true);
            TestSupport.RunUntil(() => put);
            bool parsed = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":{\"UserUnlockStory\":{\"3\":"
                + "{\"_id\":3,\"masterId\":7,\"storyList\":[{\"storyId\":70,\"conditionId\":0,\"missionId\":0,\"isUnlocked\":true,\"isViewed\":true}]}}}},\"body\":{}}", r => parsed = true);
            TestSupport.RunUntil(() => parsed);

            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<StorySubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var part = MVVMKernelExtensions.CreateViewModel<PartStoryViewModel>();
            part.UserStory = new UserUnlockStory { Id = 3, MasterId = 7 };
            part.ExecuteLoadPartStory();
            Assert.True(part.IsUnlocked);
            Assert.True(part.IsViewed);
        }
    }
}
