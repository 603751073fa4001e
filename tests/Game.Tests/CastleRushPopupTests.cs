/*
 * Checks that ExecuteClose on a CastleRushRewardInfoPopupViewModel, created after
 * CastleRushSubSystemLoader has loaded the kernel, publishes a ClosePopupCommand naming that view
 * model type on the popup layer.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Modes: a popup's Close command reaches its controller, which asks the layer manager to close it.
    [Collection("Engine")]
    public class CastleRushPopupTests
    {
        public CastleRushPopupTests() { EngineLoop.Reset(); }

        [Fact]
        public void CloseOnTheRewardInfoPopupPublishesClosePopupForItsViewModel()
        {
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<CastleRushSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            ClosePopupCommand closed = null;
            // The subscription lives only while the close runs. closed keeps the last command
            // seen, so a null after the block means nothing was published.
            using (uFrameKernel.EventAggregator.GetEvent<ClosePopupCommand>().Subscribe(c => closed = c))
            {
                var popup = MVVMKernelExtensions.CreateViewModel<CastleRushRewardInfoPopupViewModel>();
                popup.ExecuteClose();
            }

            Assert.NotNull(closed);
            Assert.Equal(typeof(CastleRushRewardInfoPopupViewModel), closed.ContentType);
            Assert.Equal(LayerType.Popup, closed.LayerType);
        }
    }
}
