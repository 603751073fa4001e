/*
 * Checks Runner's delayed, conditional and tweened callbacks against EngineLoop's fixed frame
 * length, including cancelling with Stop and tying a runner to a GameObject through DelayFrame.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class RunnerTests
    {
        /// <summary>
        /// Each test starts from a fresh loop, because the runners of an earlier test could still
        /// be pending.
        /// </summary>
        public RunnerTests() { EngineLoop.Reset(); }

        [Fact]
        public void ADelayRunsOnceWhenItsGameTimeHasPassedAndNotAfterStop()
        {
            // With 0.1 s frames, two frames make 0.2 s, which is under 0.25 s, so nothing fires
            // yet. The third frame reaches 0.3 s and fires the delay that was not stopped.
            EngineLoop.FrameSeconds = 0.1f;
            int fired = 0, stopped = 0;
            Runner.Delay(0.25f, () => fired++);
            var cancelled = Runner.Delay(0.25f, () => stopped++);

            EngineLoop.RunFrames(2);
            Assert.Equal(0, fired);
            // Stopping after two frames keeps the second delay from ever firing.
            cancelled.Stop();
            EngineLoop.RunFrames(5);
            Assert.Equal(1, fired);
            Assert.Equal(0, stopped);
        }

        [Fact]
        public void UpdateUntilWaitsForItsConditionAndABehavioursRunnerDiesWithItsObject()
        {
            bool ready = false;
            int done = 0, owned = 0;
            Runner.UpdateUntil(() => ready, () => done++);
            var owner = new GameObject("Owner").AddComponent<SimpleAnimator>();
            // The owner is destroyed after two of its four frames, so its callback never runs,
            // while the free-standing UpdateUntil still fires once its condition holds.
            owner.DelayFrame(4, () => owned++);

            EngineLoop.RunFrames(2);
            Assert.Equal(0, done);
            Object.Destroy(owner.gameObject);
            ready = true;
            EngineLoop.RunFrames(3);
            Assert.Equal(1, done);
            Assert.Equal(0, owned);
        }

        [Fact]
        public void UpdateValueReachesItsEndValueThenCallsSuccess()
        {
            EngineLoop.FrameSeconds = 0.1f;
            float last = -1f;
            bool success = false;
            // Tweens from 40 to 100 over 0.3 s. After two 0.1 s frames, the value sits between the
            // two ends. Three more frames pass the duration, so the value ends exactly at 100 and
            // success runs.
            Runner.UpdateValue(40f, 100f, 0.3f, v => last = v, () => success = true);
            EngineLoop.RunFrames(2);
            Assert.InRange(last, 40f, 99f);
            Assert.False(success);
            EngineLoop.RunFrames(3);
            Assert.Equal(100f, last);
            Assert.True(success);
        }
    }
}
