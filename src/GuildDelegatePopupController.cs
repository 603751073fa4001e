/*
 * Closes the delegate popup: after the base Close step it publishes, through the kernel instance,
 * a ClosePopupCommand whose ContentType is this popup's view-model type, which marks the popup to
 * close.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;

    public class GuildDelegatePopupController : GuildDelegatePopupControllerBase {

        public override void InitializeGuildDelegatePopup(GuildDelegatePopupViewModel viewModel) {
            base.InitializeGuildDelegatePopup(viewModel);
        }

        public override void Close(GuildDelegatePopupViewModel viewModel) {
            base.Close(viewModel);
            uFrameKernel.Instance.Publish(new ClosePopupCommand() { ContentType = typeof(GuildDelegatePopupViewModel) });
        }

    }
