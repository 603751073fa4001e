/*
 * Binds the LoadDeckSelection command on a LobbyDeckSelectionViewModel to this controller.
 * Initialize casts the view model and calls InitializeLobbyDeckSelection to set the command's
 * Action. The handler then passes the command's sender to the overridable LoadDeckSelection, which
 * is empty here.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using System;
    public class LobbyDeckSelectionControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeLobbyDeckSelection(((LobbyDeckSelectionViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new LobbyDeckSelectionViewModel(string.Empty);
        }
        public virtual void InitializeLobbyDeckSelection(LobbyDeckSelectionViewModel viewModel)
        {
            viewModel.LoadDeckSelection.Action = LoadDeckSelectionHandler;
        }
        //Load Deck Selection Command Handler
        public virtual void LoadDeckSelection(LobbyDeckSelectionViewModel viewModel)
        {
            
        }
        public virtual void LoadDeckSelectionHandler(LoadDeckSelectionCommand command)
        {
            // A sender of another type reaches LoadDeckSelection as null because of the as-cast.
            this.LoadDeckSelection(command.Sender as LobbyDeckSelectionViewModel);
        }
    }
