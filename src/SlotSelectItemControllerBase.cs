/*
 * Binds the SelectItem and LoadSlotItemData commands on a SlotSelectItemViewModel to this
 * controller. Initialize casts the view model and calls InitializeSlotSelectItem, which sets both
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
    public class SlotSelectItemControllerBase : uFrame.MVVM.Controller
    {
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeSlotSelectItem(((SlotSelectItemViewModel)(viewModel)));
        }
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
        {
            return new SlotSelectItemViewModel(string.Empty);
        }
        public virtual void InitializeSlotSelectItem(SlotSelectItemViewModel viewModel)
        {
            // A subclass that overrides this method without calling the base version leaves both
            // commands without handlers.
            viewModel.SelectItem.Action = SelectItemHandler;
        viewModel.LoadSlotItemData.Action = LoadSlotItemDataHandler;
        }
        //Select Item Command Handler
        public virtual void SelectItem(SlotSelectItemViewModel viewModel)
        {
            
        }
        //Load Slot Item Data Command Handler
        public virtual void LoadSlotItemData(SlotSelectItemViewModel viewModel)
        {
            
        }
        public virtual void SelectItemHandler(SelectItemCommand command)
        {
            // A sender of another type reaches SelectItem as null.
            this.SelectItem(command.Sender as SlotSelectItemViewModel);
        }
        public virtual void LoadSlotItemDataHandler(LoadSlotItemDataCommand command)
        {
            // Same as-cast as SelectItemHandler, so a mismatched sender becomes null.
            this.LoadSlotItemData(command.Sender as SlotSelectItemViewModel);
        }
    }
