/*
 * Binds the LoadRoomInfo command on a RoomInfoViewModel to this controller. Initialize casts the
 * view model and calls InitializeRoomInfo to set the command's Action. The handler passes the
 * sender to the overridable LoadRoomInfo, which is empty here.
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
    public class RoomInfoControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeRoomInfo(((RoomInfoViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new RoomInfoViewModel(string.Empty);
        }
        public virtual void InitializeRoomInfo(RoomInfoViewModel viewModel)
        {
            viewModel.LoadRoomInfo.Action = LoadRoomInfoHandler;
        }
        //Load Room Info Command Handler
        public virtual void LoadRoomInfo(RoomInfoViewModel viewModel)
        {
            
        }
        /// <summary>
        /// The as-cast gives LoadRoomInfo null when the sender is not a RoomInfoViewModel.
        /// </summary>
        public virtual void LoadRoomInfoHandler(LoadRoomInfoCommand command)
        {
            this.LoadRoomInfo(command.Sender as RoomInfoViewModel);
        }
    }
