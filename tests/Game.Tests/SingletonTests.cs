/*
 * Tests that a Singleton<T> subclass's Instance gives one object named after the type's full name,
 * whose coroutine Start runs over later frames and which stays through a scene load. It also tests
 * that a second TimeSlap added by hand destroys itself and leaves the first as Instance. Each test
 * starts from a reset engine loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The game's managers (TimeSlap, SkillPauseEffect, the purchase and texture managers) are
    // Singleton<T>: Instance finds or makes the one object, kept across scene loads.
    public class PausingSingleton : Singleton<PausingSingleton>
    {
        public bool Started;
        public readonly List<int> Frames = new List<int>();

        /// <summary>
        /// Start is a coroutine: it records the frame count, then yields null to resume on the next
        /// frame, three times in all. After four frames the test expects Frames to hold 1, 2 and 3.
        /// </summary>
        IEnumerator Start()
        {
            Started = true;
            for (int i = 0; i < 3; i++)
            {
                Frames.Add(Time.frameCount);
                yield return null;
            }
        }
    }

    [Collection("Engine")]
    public class SingletonTests
    {
        /// <summary>
        /// xUnit makes a new test class object for each test, so every test starts from a reset
        /// engine. Tests in the "Engine" collection do not run in parallel with each other.
        /// </summary>
        public SingletonTests() { EngineLoop.Reset(); }

        [Fact]
        public void InstanceMakesOnePersistentObjectThatStartsAndRunsItsCoroutineOverFrames()
        {
            var instance = PausingSingleton.Instance;
            Assert.Equal("Game.Tests.PausingSingleton", instance.gameObject.name);
            Assert.Same(instance, PausingSingleton.Instance);
            // Start has not run yet, because it waits for a frame.
            Assert.False(instance.Started);

            EngineLoop.RunFrames(4);
            Assert.True(instance.Started);
            Assert.Equal(new[] { 1, 2, 3 }, instance.Frames);

            SceneManager.LoadScene("Next");
            EngineLoop.RunFrame();
            // Unity's overloaded == treats a destroyed object as null, so this checks that the
            // object survived the load, not just that the reference is set.
            Assert.True(instance != null);
            Assert.Same(instance, Object.FindObjectOfType<PausingSingleton>());
        }

        [Fact]
        public void ASecondCopyDestroysItselfInAwake()
        {
            var first = TimeSlap.Instance;
            var second = new GameObject("copy").AddComponent<TimeSlap>();
            // The reference is still set, but Unity's == reports the destroyed component as null.
            Assert.True(second == null);
            Assert.Same(first, TimeSlap.Instance);
            Assert.Single(Object.FindObjectsOfType<TimeSlap>());
        }
    }
}
