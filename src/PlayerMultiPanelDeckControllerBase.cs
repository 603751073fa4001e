/*
 * Binds the LoadPanelDeckData command on a PlayerMultiPanelDeckViewModel to this controller.
 * Initialize casts the view model and calls InitializePlayerMultiPanelDeck to set the command's
 * Action. The handler passes the sender to the overridable LoadPanelDeckData, which is empty here.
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
    public class PlayerMultiPanelDeckControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializePlayerMultiPanelDeck(((PlayerMultiPanelDeckViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PlayerMultiPanelDeckViewModel(string.Empty);
        }
        public virtual void InitializePlayerMultiPanelDeck(PlayerMultiPanelDeckViewModel viewModel)
        {
            viewModel.LoadPanelDeckData.Action = LoadPanelDeckDataHandler;
        }
        //Load Panel Deck Data Command Handler
        public virtual void LoadPanelDeckData(PlayerMultiPanelDeckViewModel viewModel)
        {
            
        }
        public virtual void LoadPanelDeckDataHandler(LoadPanelDeckDataCommand command)
        {
            // Reached when another controller runs ExecuteLoadPanelDeckData on each panel. A
            // sender of the wrong type becomes null.
            this.LoadPanelDeckData(command.Sender as PlayerMultiPanelDeckViewModel);
        }
    }
