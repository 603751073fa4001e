/*
 * Checks that ToggleGroupHandler, given named groups and a default, turns on only the default's
 * toggle once a frame runs. It then moves the single on state to whichever toggle is tapped, and
 * keeps an on toggle on when it is tapped again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // A settings panel switches between its groups with toggles wired by ToggleGroupHandler.
    [Collection("Engine")]
    public class ToggleGroupHandlerTests
    {
        [Fact]
        public void DefaultGroupStartsOnAndTappingAnotherToggleSwitchesToIt()
        {
            EngineLoop.Reset();
            var panel = new GameObject("Panel");
            Toggle sound = NewToggle("Sound", panel), graphics = NewToggle("Graphics", panel);
            var handler = panel.AddComponent<ToggleGroupHandler>();
            // defaultGroup and listGroup are set after AddComponent and before any frame runs, so
            // nothing is asserted until RunFrame below.
            handler.defaultGroup = "Graphics";
            handler.listGroup = new[]
            {
                new ToggleGroupHandler.Group { name = "Sound", toggle = sound },
                new ToggleGroupHandler.Group { name = "Graphics", toggle = graphics },
            };

            EngineLoop.RunFrame();
            Assert.True(graphics.isOn);
            Assert.False(sound.isOn);

            EventSystem.Tap(sound.gameObject);
            Assert.True(sound.isOn);
            Assert.False(graphics.isOn);

            // The group keeps one on: tapping the toggle that is on leaves it on.
            EventSystem.Tap(sound.gameObject);
            Assert.True(sound.isOn);
            Assert.False(graphics.isOn);
        }

        static Toggle NewToggle(string name, GameObject parent)
        {
            var go = new GameObject(name);
            // Passing false keeps the toggle's local transform as it is instead of preserving its
            // world position.
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<Toggle>();
        }
    }
}
