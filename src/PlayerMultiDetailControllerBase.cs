/*
 * Binds the LoadPlayerMultiDetail command on a PlayerMultiDetailViewModel to this controller.
 * Initialize casts the view model and calls InitializePlayerMultiDetail, which sets the command's
 * Action. The handler passes the sender and the command's bool argument to the overridable
 * LoadPlayerMultiDetail, which is empty here.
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
    public class PlayerMultiDetailControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializePlayerMultiDetail(((PlayerMultiDetailViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new PlayerMultiDetailViewModel(string.Empty);
        }
        public virtual void InitializePlayerMultiDetail(PlayerMultiDetailViewModel viewModel)
        {
            viewModel.LoadPlayerMultiDetail.Action = LoadPlayerMultiDetailHandler;
        }
        public virtual void LoadPlayerMultiDetailHandler(LoadPlayerMultiDetailCommand command)
        {
            // The command's bool argument is passed through as arg. A sender of the wrong type
            // arrives as null.
            this.LoadPlayerMultiDetail(command.Sender as PlayerMultiDetailViewModel, command.Argument);
        }
        //Load Player Multi Detail Command Handler
        public virtual void LoadPlayerMultiDetail(PlayerMultiDetailViewModel viewModel, bool arg)
        {
            
        }
    }
