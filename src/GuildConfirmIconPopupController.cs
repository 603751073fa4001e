/*
 * Handles the icon-confirmation popup's answers: Yes runs a callback stored on the view model, and
 * No requests closing by publishing a close command keyed to this view-model type.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;

    public class GuildConfirmIconPopupController : GuildConfirmIconPopupControllerBase {

        public override void InitializeGuildConfirmIconPopup(GuildConfirmIconPopupViewModel viewModel) {
            base.InitializeGuildConfirmIconPopup(viewModel);
        }

        public override void Yes(GuildConfirmIconPopupViewModel viewModel) {
            base.Yes(viewModel);
            // Yes closes nothing itself, so OnYesAction must be set before this runs.
            viewModel.OnYesAction.Invoke();
        }

        public override void No(GuildConfirmIconPopupViewModel viewModel) {
            base.No(viewModel);
            Publish(new ClosePopupCommand() { ContentType = typeof(GuildConfirmIconPopupViewModel) });
        }

    }
