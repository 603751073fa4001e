/*
 * Concrete controller for lobby deck selection. When its load command runs, it asks each panel
 * deck view model in PanelDecks to load its own data.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;


public class LobbyDeckSelectionController : LobbyDeckSelectionControllerBase
    {
        public override void InitializeLobbyDeckSelection(LobbyDeckSelectionViewModel viewModel)
        {
            base.InitializeLobbyDeckSelection(viewModel);
        }

        public override void LoadDeckSelection(LobbyDeckSelectionViewModel viewModel)
        {
            base.LoadDeckSelection(viewModel);

            // Runs the load command on every panel and does not wait between them. An empty
            // PanelDecks does nothing.
            foreach (PlayerMultiPanelDeckViewModel item in viewModel.PanelDecks)
            {
                item.ExecuteLoadPanelDeckData();
            }
        }
    }
