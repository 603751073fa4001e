/*
 * Concrete room info view model. All of its state and commands come from RoomInfoViewModelBase.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using Random = UnityEngine.Random;




public class RoomInfoViewModel : RoomInfoViewModelBase {
		    public RoomInfoViewModel(string id) : base(id) {
        }
	
}
