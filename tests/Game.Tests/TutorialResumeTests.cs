using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // TutorialService on the user's tutorial records: a started tutorial resumes, a finished one does
    // not start again (its caller goes on at once), edit deck follows a finished gacha tutorial, and
    // the first tutorial counts as running until it is finished; the home's guide check goes on past
    // a feature that has no guide tutorial.
    [Collection("Engine")]
    public class TutorialResumeTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "tutres-" + Guid.NewGuid().ToString("N"));

        public TutorialResumeTests()
        {
            TestSupport.NewGame(_dir);
        }

        public void Dispose()
        {
            TestSupport.EndGame();
        }

        private static void Apply(string tutorials)
        {
            bool done = false;
            RequestHelper.ParseJson<EmptyApiResponse>("{\"status\":200,\"message\":\"\",\"userContext\":{\"insertOrUpdateMap\":{\"UserInfo\":{\"1\":{\"_id\":1,\"level\":1}},"
                + "\"UserTutorial\":{" + tutorials + "}},\"deleteMap\":{}},\"body\":{}}", r => done = true);
            TestSupport.RunUntil(() => done);
        }

        [Fact]
        public void AStartedTutorialResumesAndAFinishedOneDoesNotStartAgain()
        {
            var tutorial = Service<TutorialService>.Instance;
            Apply("\"1\":{\"_id\":1,\"tutorialDefine\":1,\"status\":\"Battle2\"},\"2\":{\"_id\":2,\"tutorialDefine\":2,\"status\":\"Started\"}");
            Assert.True(tutorial.IsTutorial());
            Assert.True(tutorial.NeedResumeTutorial(TutorialDefine.Gacha));
            Assert.False(tutorial.NeedResumeTutorial(TutorialDefine.EditDeck));

            Apply("\"1\":{\"_id\":1,\"tutorialDefine\":1,\"status\":\"Finished\"},\"2\":{\"_id\":2,\"tutorialDefine\":2,\"status\":\"Finished\"}");
            Assert.False(tutorial.IsTutorial());
            Assert.False(tutorial.NeedResumeTutorial(TutorialDefine.Gacha));
            Assert.True(tutorial.NeedResumeTutorial(TutorialDefine.EditDeck));
            bool goneOn = false;
            tutorial.CheckTutorial(TutorialDefine.Gacha, null, () => goneOn = true);
            Assert.True(goneOn);
            Assert.False(tutorial.IsRunningTutorial());
            Assert.False(ButtonCommon.DisableAllButton);
        }

        // The home's guide check goes on past an unlocked feature that has no guide tutorial (the
        // realtime battle's).
        [Fact]
        public void TheHomesGuideCheckGoesOnPastAFeatureWithNoGuideTutorial()
        {
            CommonScene.PutMaster(("MasterUnlockFeatures", 1, "{\"id\":1,\"UnlockFeatures\":[{\"Type\":" + (int)UnlockFeatureType.RTMB + ",\"UnlockLevel\":1}]}"));
            Apply("");
            bool goneOn = false;
            Service<TutorialService>.Instance.CheckShowGuideFeatureAtHome(() => goneOn = true);
            Assert.True(goneOn);
        }
    }
}
