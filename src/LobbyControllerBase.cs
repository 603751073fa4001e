/*
 * Binds the four lobby commands to this controller. InitializeLobby sets each command's Action to
 * its handler. Each handler passes the command's sender, and for LoadRoomInfo and SearchRoom the
 * command's argument, to an overridable method that is empty here.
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
    public class LobbyControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws if the view model is not a LobbyViewModel.
            this.InitializeLobby(((LobbyViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new LobbyViewModel(string.Empty);
        }
        public virtual void InitializeLobby(LobbyViewModel viewModel)
        {
            // A subclass that overrides InitializeLobby must call this base version, or none of
            // these commands will reach the controller.
            viewModel.JoinRoom.Action = JoinRoomHandler;
        viewModel.OpentCreateRoom.Action = OpentCreateRoomHandler;
        viewModel.LoadRoomInfo.Action = LoadRoomInfoHandler;
        viewModel.SearchRoom.Action = SearchRoomHandler;
        }
        //Join Room Command Handler
        public virtual void JoinRoom(LobbyViewModel viewModel)
        {
            
        }
        //Opent Create Room Command Handler
        public virtual void OpentCreateRoom(LobbyViewModel viewModel)
        {
            
        }
        public virtual void JoinRoomHandler(JoinRoomCommand command)
        {
            this.JoinRoom(command.Sender as LobbyViewModel);
        }
        public virtual void OpentCreateRoomHandler(OpentCreateRoomCommand command)
        {
            this.OpentCreateRoom(command.Sender as LobbyViewModel);
        }
        public virtual void LoadRoomInfoHandler(LoadRoomInfoCommand command)
        {
            // The command's int argument is passed through as the page number.
            this.LoadRoomInfo(command.Sender as LobbyViewModel, command.Argument);
        }
        public virtual void SearchRoomHandler(SearchRoomCommand command)
        {
            // The SearchRoomInfo argument carries both the page and the room name.
            this.SearchRoom(command.Sender as LobbyViewModel, command.Argument);
        }
        //Load Room Info Command Handler
        public virtual void LoadRoomInfo(LobbyViewModel viewModel, int arg)
        {
            
        }
        public virtual void SearchRoom(LobbyViewModel viewModel, SearchRoomInfo arg)
        {
            
        }
    }
