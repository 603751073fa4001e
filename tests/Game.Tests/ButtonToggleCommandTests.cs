/*
 * Checks that a ButtonToggleView built from a bare prefab sends its Button's click through the
 * loaded kernel to the toggle's handler. While InTabMenu is left as created, a click leaves
 * Visible true. Once InTabMenu is cleared, each click flips Visible.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class ButtonToggleCommandTests
    {
        public ButtonToggleCommandTests() { EngineLoop.Reset(); }

        [Fact]
        public void AClickOnTheToggleRunsItsControllersHandlerThroughTheKernel()
        {
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<CommonSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var toggle = MVVMKernelExtensions.CreateViewModel<ButtonToggleViewModel>();
            var prefab = new GameObject("ButtonToggle");
            // The template stays inactive so the added components do not start on it; only the
            // instantiated view is bound to the view model.
            prefab.SetActive(false);
            prefab.AddComponent<Image>();
            prefab.AddComponent<Button>();
            prefab.AddComponent<ButtonToggleView>();
            var view = kernel.transform.InstantiateView(prefab, toggle);
            var button = view.GetComponent<Button>();

            // A toggle in a tab menu is left to the menu.
            button.onClick.Invoke();
            Assert.True(toggle.Visible);

            toggle.InTabMenu = false;
            button.onClick.Invoke();
            Assert.False(toggle.Visible);
            button.onClick.Invoke();
            Assert.True(toggle.Visible);
        }
    }
}
