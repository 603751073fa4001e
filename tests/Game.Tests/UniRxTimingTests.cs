using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // UniRx on the engine stand-in: timed work runs in the frame loop on game time, pool-thread
    // work comes back to the thread that runs the frames.
    [Collection("Engine")]
    public class UniRxTimingTests : IDisposable
    {
        public UniRxTimingTests() { EngineLoop.Reset(); }

        public void Dispose() { EngineLoop.Reset(); }

        [Fact]
        public void ForceRunMainThreadRepeatsEveryPeriodOfGameTime()
        {
            // Off the main thread with a period, ThreadManager runs the action on an
            // Observable.Interval: every 100 ms is every 3 frames at 30 frames a second.
            var frames = new List<int>();
            ThreadManager.Instance.ForceRunMainThread(() => frames.Add(Time.frameCount), 100);
            EngineLoop.RunFrames(10);
            Assert.Equal(new[] { 4, 7, 10 }, frames);
        }

        [Fact]
        public void RunDoesTheWorkOnAPoolThreadAndCallsBackInAFrame()
        {
            var frameThread = Thread.CurrentThread.ManagedThreadId;
            int workThread = 0, resultThread = 0, errorThread = 0, result = 0;
            ActionErrorType? error = null;
            ThreadManager.Instance.Run(() =>
            {
                workThread = Thread.CurrentThread.ManagedThreadId;
                return 42;
            }, x =>
            {
                result = x;
                resultThread = Thread.CurrentThread.ManagedThreadId;
            });
            ThreadManager.Instance.Run(() => { throw new InvalidOperationException(); }, null, e =>
            {
                error = e;
                errorThread = Thread.CurrentThread.ManagedThreadId;
            });
            for (int i = 0; i < 1000 && (result == 0 || error == null); i++)
            {
                Thread.Sleep(1);
                EngineLoop.RunFrame();
            }
            Assert.Equal(42, result);
            Assert.NotEqual(frameThread, workThread);
            Assert.Equal(frameThread, resultThread);
            Assert.Equal(ActionErrorType.EXCEPTION, error);
            Assert.Equal(frameThread, errorThread);
        }
    }
}
