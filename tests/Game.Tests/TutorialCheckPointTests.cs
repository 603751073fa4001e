using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // TutorialService's first-tutorial checkpoints, read from the user tutorial data that a reply's
    // userContext put in the cache: a checkpoint counts as reached up to the saved one, and setting
    // one already reached only calls back, never lowering the saved progress.
    [Collection("Engine")]
    public class TutorialCheckPointTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "tut-" + Guid.NewGuid().ToString("N"));

        public TutorialCheckPointTests()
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


        private static void Apply(string userContext)
        {
            bool done = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":" + userContext + ",\"body\":{}}", r => done = true);
            TestSupport.RunUntil(() => done);
        }

        [Fact]
        public void CheckPointsUpToTheSavedOneCountAndSettingAnEarlierOneKeepsProgress()
        {
            var tutorial = Service<TutorialService>.Instance;
            Apply("{\"deleteMap\":{\"UserTutorial\":[1]}}");
            Assert.False(tutorial.IsFinishCheckPoint(TutorialCheckPoint.Started));

            Apply("{\"insertOrUpdateMap\":{\"UserTutorial\":{\"1\":{\"_id\":1,\"tutorialDefine\":1,\"status\":\"InputNickname\"}}}}");
            Assert.True(tutorial.IsFinishCheckPoint(TutorialCheckPoint.Battle1));
            Assert.True(tutorial.IsFinishCheckPoint(TutorialCheckPoint.InputNickname));
            Assert.False(tutorial.IsFinishCheckPoint(TutorialCheckPoint.Battle2));

            bool called = false;
            tutorial.SetFinishCheckPoint(TutorialCheckPoint.Battle1, () => called = true);
            Assert.True(called);
            Assert.Equal("InputNickname", DataService<long, UserData>.Instance.Get<UserTutorial>(1).Status);
        }
    }
}
