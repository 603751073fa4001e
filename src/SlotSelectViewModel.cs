/*
 * Concrete slot selection view model. It adds plain fields for a RoomUpdateRecv message and for
 * the index and type of the currently chosen slot, none of them observable.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using Random = UnityEngine.Random;
using com.lanbeto.aya2.flatbuffers.multi;



public class SlotSelectViewModel : SlotSelectViewModelBase {
		public RoomUpdateRecv RoomMsg;
    public int CurrentChooseSlot;
    public MasterSlotType CurrentChooseSlotType;
    public SlotSelectViewModel(string id) : base(id) {
        }
	
}
