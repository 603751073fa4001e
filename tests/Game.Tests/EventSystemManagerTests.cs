/*
 * Checks that EventSystemManager counts its locks against a real Button tapped through
 * EventSystem.Tap: two locks need two unlocks, and ForceUnlock lets input through only until
 * ResumeLock.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class EventSystemManagerTests
    {
        /// <summary>
        /// Resets the engine loop and the manager's singleton, so locks left by earlier tests
        /// cannot carry over.
        /// </summary>
        public EventSystemManagerTests() { EngineLoop.Reset(); EventSystemManager.Instance.Reset(); }

        [Fact]
        public void LockedInputComesBackOnlyWhenEveryLockIsReleasedAndAPopupCanForceItThrough()
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            int clicks = 0;
            var button = new GameObject("Button").AddComponent<Button>();
            button.onClick.AddListener(() => clicks++);
            var input = EventSystemManager.Instance;

            input.Lock(string.Empty);
            input.Lock(string.Empty);
            input.Unlock(string.Empty);
            Assert.True(input.IsLock());
            EventSystem.Tap(button.gameObject);
            Assert.Equal(0, clicks);

            // Exactly one tap gets through here. ResumeLock brings back the lock that is still
            // counted, so the next tap is dropped.
            input.ForceUnlock();
            EventSystem.Tap(button.gameObject);
            input.ResumeLock();
            EventSystem.Tap(button.gameObject);
            Assert.Equal(1, clicks);

            input.Unlock(string.Empty);
            Assert.False(input.IsLock());
            EventSystem.Tap(button.gameObject);
            Assert.Equal(2, clicks);
        }
    }
}
