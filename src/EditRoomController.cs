/*
 * Concrete controller for the edit-room view model. Its SaveChange and LoadOldData overrides only
 * call the empty base methods, so both commands currently run no logic of their own.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class EditRoomController : EditRoomControllerBase
    {
        public override void InitializeEditRoom(EditRoomViewModel viewModel)
        {
            base.InitializeEditRoom(viewModel);
        }

        public override void SaveChange(EditRoomViewModel viewModel)
        {
            base.SaveChange(viewModel);
        }

        public override void LoadOldData(EditRoomViewModel viewModel)
        {
            base.LoadOldData(viewModel);
        }
    }
