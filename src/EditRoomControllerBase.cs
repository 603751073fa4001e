/*
 * Binds the two commands on an EditRoomViewModel to this controller. Initialize casts the view
 * model and calls InitializeEditRoom, which sets SaveChange and LoadOldData to their handlers.
 * Each handler passes the command's sender to an overridable method of the same name, which is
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
    public class EditRoomControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeEditRoom(((EditRoomViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new EditRoomViewModel(string.Empty);
        }
        public virtual void InitializeEditRoom(EditRoomViewModel viewModel)
        {
            // Each command's Action is set separately, so a subclass that overrides
            // InitializeEditRoom must call the base version or both commands lose their handlers.
            viewModel.SaveChange.Action = SaveChangeHandler;
        viewModel.LoadOldData.Action = LoadOldDataHandler;
        }
        //Save Change Command Handler
        public virtual void SaveChange(EditRoomViewModel viewModel)
        {
            
        }
        //Load Old Data Command Handler
        public virtual void LoadOldData(EditRoomViewModel viewModel)
        {
            
        }
        public virtual void SaveChangeHandler(SaveChangeCommand command)
        {
            // If the sender is not an EditRoomViewModel, the as-cast passes null to SaveChange.
            this.SaveChange(command.Sender as EditRoomViewModel);
        }
        public virtual void LoadOldDataHandler(LoadOldDataCommand command)
        {
            this.LoadOldData(command.Sender as EditRoomViewModel);
        }
    }
