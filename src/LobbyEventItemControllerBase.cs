/*
 * Binds the LoadEventData command on a LobbyEventItemViewModel to this controller. Initialize
 * casts the view model and calls InitializeLobbyEventItem, which sets the command's Action. The
 * handler passes the command's sender to the overridable LoadEventData, which is empty here.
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
    public class LobbyEventItemControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeLobbyEventItem(((LobbyEventItemViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new LobbyEventItemViewModel(string.Empty);
        }
        public virtual void InitializeLobbyEventItem(LobbyEventItemViewModel viewModel)
        {
            viewModel.LoadEventData.Action = LoadEventDataHandler;
        }
        //Load Event Data Command Handler
        public virtual void LoadEventData(LobbyEventItemViewModel viewModel)
        {
            
        }
        public virtual void LoadEventDataHandler(LoadEventDataCommand command)
        {
            // A sender that is not a LobbyEventItemViewModel becomes null through the as-cast.
            this.LoadEventData(command.Sender as LobbyEventItemViewModel);
        }
    }
