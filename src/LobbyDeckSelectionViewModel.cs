/*
 * Extends the deck-selection view model base with a settable IsInited flag.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class LobbyDeckSelectionViewModel : LobbyDeckSelectionViewModelBase {
    public LobbyDeckSelectionViewModel(string id) : 
            base(id) {
    }
    public bool IsInited { get; set; }
}
