using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Floating battle numbers (SpriteTextFull) rise with a DOMove tween and are hidden and put back
    // by its OnComplete.
    [Collection("Engine")]
    public class TweenTests
    {
        /// <summary>
        /// Resets the engine loop so the frame counts below start from a clean clock.
        /// </summary>
        public TweenTests() { EngineLoop.Reset(); }

        [Fact]
        public void RiseReachesItsEndOnLaterFramesThenOnCompleteHidesTheTextAndMovesItBack()
        {
            var text = new GameObject("damage").AddComponent<SpriteTextFull>();
            text.Parent = new GameObject("parent");
            var sprite = new GameObject("sprite");
            sprite.AddComponent<SpriteRenderer>();
            text.DamageSprite = sprite;
            var heights = new List<float>();
            int finished = 0;

            text.SetData("120", new Vector3(2, 1, 0), Color.red, () =>
            {
                heights.Add(text.transform.position.y);
                finished++;
            });
            // The text starts at the given position at once, y = 1.
            Assert.Equal(1f, text.transform.position.y);

            // Twelve frames, about 0.4 s, half the rise.
            EngineLoop.RunFrames(12);
            float midway = text.transform.position.y;
            Assert.InRange(midway, 1.1f, 1.99f);
            Assert.Equal(0, finished);

            // TimeMove is 0.8 s, about 24 frames of 1/30 s.
            EngineLoop.RunFrames(14);
            Assert.Equal(1, finished);
            // The caller's action sees y = 1: OnComplete has moved the text back before it runs.
            Assert.Equal(new List<float> { 1f }, heights);
            // Hidden by alpha 0 while the colour keeps red's channels.
            Assert.Equal(0f, text.DamageSpriteText.GetComponent<SpriteRenderer>().color.a);
            Assert.Equal(Color.red.r, text.DamageSpriteText.GetComponent<SpriteRenderer>().color.r);

            // Thirty more frames: the completion runs only once.
            EngineLoop.RunFrames(30);
            Assert.Equal(1, finished);
        }
    }
}
