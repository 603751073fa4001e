/*
 * Adds three settable Action callbacks to the equipment-box view model; none is invoked in this
 * class.
 */
using System;

public class ExpandEquipBoxViewModel : ExpandEquipBoxViewModelBase {
    
    public System.Action CallbackGotoShop;
    
    public System.Action CallbackYes;
    
    public System.Action CallbackNo;
    
    public ExpandEquipBoxViewModel(string id) : 
            base(id)
    {
    }
}
