/*
 * Adds a public IsInited field to the lobby view model.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class LobbyViewModel : LobbyViewModelBase {
    public bool IsInited;
    public LobbyViewModel(string id) : 
            base(id) {
    }
}
