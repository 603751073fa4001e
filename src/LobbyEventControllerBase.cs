/*
 * Binds the LoadAllEvent command on a LobbyEventViewModel to this controller. Initialize casts the
 * view model and calls InitializeLobbyEvent to set the command's Action. The handler passes the
 * command's sender to the overridable LoadAllEvent, which is empty here.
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
    public class LobbyEventControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeLobbyEvent(((LobbyEventViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new LobbyEventViewModel(string.Empty);
        }
        public virtual void InitializeLobbyEvent(LobbyEventViewModel viewModel)
        {
            viewModel.LoadAllEvent.Action = LoadAllEventHandler;
        }
        //Load All Event Command Handler
        public virtual void LoadAllEvent(LobbyEventViewModel viewModel)
        {
            
        }
        public virtual void LoadAllEventHandler(LoadAllEventCommand command)
        {
            // The as-cast turns a sender of another type into null before LoadAllEvent runs.
            this.LoadAllEvent(command.Sender as LobbyEventViewModel);
        }
    }
