/*
 * Loads a kernel with only GuildSubSystemLoader, then builds the popup view model and three icon
 * items by hand. It clicks them with ExecuteOnClick, presses Ok with ExecuteOnOk, and watches the
 * event aggregator for the close.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The guild icon picker, through GuildSubSystemLoader's controllers: a click keeps one icon
    // selected, and Ok for a new guild hands the pick to the caller and closes the popup.
    [Collection("Engine")]
    public class GuildIconPickTests
    {
        public GuildIconPickTests() { EngineLoop.Reset(); }

        [Fact]
        public void AClickSelectsOneIconAndOkForANewGuildHandsItOnAndCloses()
        {
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<GuildSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var popup = MVVMKernelExtensions.CreateViewModel<GuildIconPopupViewModel>();
            popup.PopupType = IconPopupType.CreateGuild;
            var items = new SelectIconItemViewModel[3];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = MVVMKernelExtensions.CreateViewModel<SelectIconItemViewModel>();
                // The icons are 10, 11 and 12. Each item points back at the popup so that its
                // click can reach the popup's selection.
                items[i].Icon = 10 + i;
                items[i].IconPopup = popup;
                popup.ListIcon.Add(items[i]);
            }

            items[0].ExecuteOnClick();
            // The second click clears item 0. SelectedIcon takes item 2's icon, 12.
            items[2].ExecuteOnClick();
            Assert.False(items[0].IsSelected);
            Assert.False(items[1].IsSelected);
            Assert.True(items[2].IsSelected);
            Assert.Equal(12, popup.SelectedIcon);

            long handedOn = 0;
            // The callback reads SelectedIcon when Ok runs, so handedOn gets the pick as it stands
            // then.
            popup.CallbackOk = () => handedOn = popup.SelectedIcon;
            ClosePopupCommand closed = null;
            // Subscribed only around Ok, so a close caught here comes from Ok.
            using (uFrameKernel.EventAggregator.GetEvent<ClosePopupCommand>().Subscribe(c => closed = c))
            {
                popup.ExecuteOnOk();
            }

            Assert.Equal(12, handedOn);
            Assert.NotNull(closed);
            Assert.Equal(typeof(GuildIconPopupViewModel), closed.ContentType);
        }
    }
}
