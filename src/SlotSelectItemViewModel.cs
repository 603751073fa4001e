/*
 * Concrete slot item view model. It adds plain, non-observable fields for the slot's index and
 * type.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using Random = UnityEngine.Random;




public class SlotSelectItemViewModel : SlotSelectItemViewModelBase {
		public int SlotIndex;
    public MasterSlotType SlotType;
    public SlotSelectItemViewModel(string id) : base(id) {
        }
	
}
