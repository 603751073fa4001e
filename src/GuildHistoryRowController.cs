/*
 * Controller for a guild history row; its initializer only defers to the base class.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;

    public class GuildHistoryRowController : GuildHistoryRowControllerBase {

        public override void InitializeGuildHistoryRow(GuildHistoryRowViewModel viewModel) {
            base.InitializeGuildHistoryRow(viewModel);
        }

    }
