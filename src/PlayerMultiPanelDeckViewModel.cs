/*
 * Extends the panel-deck base with a public SlotIndex field and a settable IsInited flag.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class PlayerMultiPanelDeckViewModel : PlayerMultiPanelDeckViewModelBase {
    public int SlotIndex;
    public PlayerMultiPanelDeckViewModel(string id) : 
            base(id) {
    }
    public bool IsInited { get; set; }
}
