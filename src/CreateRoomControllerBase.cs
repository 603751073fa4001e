/*
 * Connects a CreateRoomViewModel to this controller. Initialize casts the generic view model and
 * calls InitializeCreateRoom, which sets the CreateRoom command's Action to CreateRoomHandler.
 * When the command runs, the handler passes its sender to the overridable CreateRoom, which is
 * empty here.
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
    public class CreateRoomControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException if the view model is not a
            // CreateRoomViewModel.
            this.InitializeCreateRoom(((CreateRoomViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new CreateRoomViewModel(string.Empty);
        }
        public virtual void InitializeCreateRoom(CreateRoomViewModel viewModel)
        {
            viewModel.CreateRoom.Action = CreateRoomHandler;
        }
        //Create Room Command Handler
        public virtual void CreateRoom(CreateRoomViewModel viewModel)
        {
            
        }
        public virtual void CreateRoomHandler(CreateRoomCommand command)
        {
            // The as-cast gives null when the sender is not a CreateRoomViewModel, so an override
            // can receive null.
            this.CreateRoom(command.Sender as CreateRoomViewModel);
        }
    }
