/*
 * Tests AnimButton's click rules, which rest on state all buttons share: ButtonCommon's
 * disable-all switch and a guard that drops a tap until frames have run. The constructor resets
 * EngineLoop and ButtonCommon before each test, so frames and disabled state don't carry over
 * between tests.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class AnimButtonTests
    {
        public AnimButtonTests() { EngineLoop.Reset(); ButtonCommon.Reset(); }

        static AnimButton Make(System.Action onClick)
        {
            var button = new GameObject("Button").AddComponent<AnimButton>();
            button.onClick.AddListener(() => onClick());
            return button;
        }

        [Fact]
        public void WhileAllButtonsAreDisabledOnlyAForcedOrAlwaysInteractableButtonTakesAClick()
        {
            int plain = 0, popup = 0;
            var button = Make(() => plain++);
            var popupButton = Make(() => popup++);
            popupButton.AlwaysInteractable = true;
            // From here on, every button ignores taps except the one marked AlwaysInteractable.
            ButtonCommon.SetDisableAllButton();

            EventSystem.Tap(button.gameObject);
            EngineLoop.RunFrames(10);
            EventSystem.Tap(popupButton.gameObject);
            EngineLoop.RunFrames(10);
            Assert.Equal(0, plain);
            Assert.Equal(1, popup);

            // ForceClickOneTime lets one tap through while all buttons are disabled. The tap after
            // it, ten frames later, is dropped again, so plain stays at 1.
            button.ForceClickOneTime();
            EventSystem.Tap(button.gameObject);
            EngineLoop.RunFrames(10);
            EventSystem.Tap(button.gameObject);
            Assert.Equal(1, plain);
            // Clears the disabled state so that later tests do not inherit it.
            ButtonCommon.Reset();
        }

        [Fact]
        public void ASecondTapBeforeTheSharedGuardClearsIsDroppedAndBeforeOnClickRunsFirst()
        {
            var order = new System.Collections.Generic.List<string>();
            var button = Make(() => order.Add("click"));
            button.BeforeOnClick = () => order.Add("before");

            EventSystem.Tap(button.gameObject);
            // This second tap in the same frame is dropped. BeforeOnClick runs ahead of the
            // listener.
            EventSystem.Tap(button.gameObject);
            Assert.Equal(new[] { "before", "click" }, order);
            EngineLoop.RunFrames(10);
            EventSystem.Tap(button.gameObject);
            Assert.Equal(4, order.Count);

            // With Interactable false, the tap is ignored even after the guard has cleared.
            button.Interactable = false;
            EngineLoop.RunFrames(10);
            EventSystem.Tap(button.gameObject);
            Assert.Equal(4, order.Count);
        }
    }
}
