/*
 * Binds the LoadSlotSelectData command on a SlotSelectViewModel to this controller. Initialize
 * casts the view model and calls InitializeSlotSelect, which sets the command's Action. The
 * handler passes the command's sender to the overridable LoadSlotSelectData, which is empty here.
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
    public class SlotSelectControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeSlotSelect(((SlotSelectViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new SlotSelectViewModel(string.Empty);
        }
        public virtual void InitializeSlotSelect(SlotSelectViewModel viewModel)
        {
            viewModel.LoadSlotSelectData.Action = LoadSlotSelectDataHandler;
        }
        //Load Slot Select Data Command Handler
        public virtual void LoadSlotSelectData(SlotSelectViewModel viewModel)
        {
            
        }
        public virtual void LoadSlotSelectDataHandler(LoadSlotSelectDataCommand command)
        {
            // If the sender is not a SlotSelectViewModel, the as-cast passes null.
            this.LoadSlotSelectData(command.Sender as SlotSelectViewModel);
        }
    }
