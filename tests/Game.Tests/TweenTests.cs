/*
 * Builds SpriteTextFull and SpriteText on bare GameObjects and drives them frame by frame through
 * EngineLoop. The first test checks a floating number's rise, its OnComplete and that the callback
 * fires once. The second checks that a second text reuses the first's digit objects and keeps the
 * same centring.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Floating battle numbers (SpriteTextFull) rise with a DOMove tween and are hidden and put back
    // by its OnComplete; SpriteText's row of digits is centred on its parent.
    [Collection("Engine")]
    public class TweenTests
    {
        /// <summary>
        /// The engine is reset per test, and there is no Dispose.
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
            // SetData puts the text at the given position immediately.
            Assert.Equal(1f, text.transform.position.y);

            // 12 frames are 0.4 s, about half the 0.8 s move, so the callback has not run and y
            // lies strictly inside the rise.
            EngineLoop.RunFrames(12);
            float midway = text.transform.position.y;
            Assert.InRange(midway, 1.1f, 1.99f);
            Assert.Equal(0, finished);

            // TimeMove is 0.8 s, about 24 frames of 1/30 s.
            EngineLoop.RunFrames(14);
            Assert.Equal(1, finished);
            // The callback saw y back at 1, so OnComplete moves the text back before calling the
            // caller's action.
            Assert.Equal(new List<float> { 1f }, heights);
            Assert.Equal(0f, text.DamageSpriteText.GetComponent<SpriteRenderer>().color.a);
            // Hiding clears only alpha; the colour's red channel is kept.
            Assert.Equal(Color.red.r, text.DamageSpriteText.GetComponent<SpriteRenderer>().color.r);

            // Thirty more frames must bring no second completion.
            EngineLoop.RunFrames(30);
            Assert.Equal(1, finished);
        }

        [Fact]
        public void SpriteTextCentresASecondTextThatReusesTheSpritesOfTheFirst()
        {
            var text = new GameObject("damage").AddComponent<SpriteText>();
            text.Parent = new GameObject("parent");
            var sprite = new GameObject("sprite");
            sprite.AddComponent<SpriteRenderer>();
            text.DamageSprite = sprite;
            text.TextSprites = new List<Sprite>(new Sprite[16]);
            // _damageSprites starts empty and TextSprites holds 16 null entries.
            text._damageSprites = new List<GameObject>();

            // Two hits of three digits at spacing 0.3: sprites at 0, 0.3 and 0.6, centred by -0.3.
            text.SetText("120");
            Assert.Equal(-0.3f, text.Parent.transform.localPosition.x, 4);
            text.SetText("345");
            // The second text of equal length reuses the three digit objects instead of adding
            // more.
            Assert.Equal(3, text._damageSprites.Count);
            Assert.Equal(-0.3f, text.Parent.transform.localPosition.x, 4);
        }
    }
}
