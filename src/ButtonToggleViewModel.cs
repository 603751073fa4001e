/*
 * Concrete toggle button view model adding a public InTabMenu flag that starts out true.
 */
using UnityEngine;

public class ButtonToggleViewModel : ButtonToggleViewModelBase {
    
    public bool InTabMenu = true;
    public ButtonToggleViewModel(string id) : 
            base(id) {
    }
}
