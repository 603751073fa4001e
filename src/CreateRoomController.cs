/*
 * Concrete controller for the create-room view model. Both overrides only call the base versions,
 * so the CreateRoom command stays bound to the base handler and creating a room does nothing
 * beyond the base's empty method.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using com.lanbeto.aya2.flatbuffers.multi;

public  class CreateRoomController : CreateRoomControllerBase
    {
        public override void InitializeCreateRoom(CreateRoomViewModel viewModel)
        {
            base.InitializeCreateRoom(viewModel);
        }

        /// <summary>
        /// Runs when the CreateRoom command executes, through CreateRoomHandler in the base class.
        /// </summary>
        public override void CreateRoom(CreateRoomViewModel viewModel)
        {
            base.CreateRoom(viewModel);
        }
    }
