/*
 * Passes its id to the event-list base and adds no members.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class LobbyEventViewModel : LobbyEventViewModelBase {
    public LobbyEventViewModel(string id) : 
            base(id) {
    }
}
