using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The tutorial's opening cut scenes (Prefabs/CutScene/CutScene, as LoadingScreen clones it): a tap
    // goes on to the next cut and after the last one the completion runs once; skip hands over to
    // OnSkipAction and the completion no longer runs.
    [Collection("Engine")]
    public class CutSceneTests
    {
        public CutSceneTests() { EngineLoop.Reset(); }

        private static CutScene Load(Action onComplete, Action onSkip)
        {
            var cutScene = UIUtil.Clone("Prefabs/CutScene/CutScene", new GameObject("LoadingScreen", typeof(RectTransform))).GetComponent<CutScene>();
            cutScene.OnSkipAction = onSkip;
            cutScene.LoadScene(new Queue<long>(new long[] { 1, 2 }), onComplete);
            return cutScene;
        }

        [Fact]
        public void TapsGoThroughTheCutsAndCompleteOnceWhileSkipHandsOverAtOnce()
        {
            int completed = 0, skipped = 0;
            var next = Load(() => completed++, () => skipped++).transform.Find("ButtonNext").gameObject;
            Assert.True(EventSystem.Tap(next));
            Assert.Equal(0, completed);
            Assert.True(EventSystem.Tap(next));
            Assert.True(EventSystem.Tap(next));
            Assert.Equal(1, completed);

            completed = 0;
            var cutScene = Load(() => completed++, () => skipped++);
            Assert.True(EventSystem.Tap(cutScene.transform.Find("ButtonSkip").gameObject));
            Assert.Equal(1, skipped);
            Assert.True(EventSystem.Tap(cutScene.transform.Find("ButtonNext").gameObject));
            Assert.True(EventSystem.Tap(cutScene.transform.Find("ButtonNext").gameObject));
            Assert.Equal(0, completed);
        }
    }
}
