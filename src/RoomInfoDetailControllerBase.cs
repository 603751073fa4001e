/*
 * Binds the LoadRoomInfo and LoadAllPlayers commands on a RoomInfoDetailViewModel to this
 * controller. Initialize casts the view model and calls InitializeRoomInfoDetail, which sets both
 * commands' Actions. Each handler passes the command's sender to an overridable method of the same
 * name, which is empty here.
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
    public class RoomInfoDetailControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeRoomInfoDetail(((RoomInfoDetailViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new RoomInfoDetailViewModel(string.Empty);
        }
        public virtual void InitializeRoomInfoDetail(RoomInfoDetailViewModel viewModel)
        {
            // Both Actions are set here, so a subclass that overrides this method must call the
            // base version.
            viewModel.LoadRoomInfo.Action = LoadRoomInfoHandler;
        viewModel.LoadAllPlayers.Action = LoadAllPlayersHandler;
        }
        //Load Room Info Command Handler
        public virtual void LoadRoomInfo(RoomInfoDetailViewModel viewModel)
        {
            
        }
        //Load All Players Command Handler
        public virtual void LoadAllPlayers(RoomInfoDetailViewModel viewModel)
        {
            
        }
        public virtual void LoadRoomInfoHandler(LoadRoomInfoCommand command)
        {
            // This handler takes the same LoadRoomInfoCommand type as RoomInfoControllerBase, but
            // it casts the sender to RoomInfoDetailViewModel, which gives null for any other type.
            this.LoadRoomInfo(command.Sender as RoomInfoDetailViewModel);
        }
        public virtual void LoadAllPlayersHandler(LoadAllPlayersCommand command)
        {
            // A sender that is not a RoomInfoDetailViewModel becomes null.
            this.LoadAllPlayers(command.Sender as RoomInfoDetailViewModel);
        }
    }
