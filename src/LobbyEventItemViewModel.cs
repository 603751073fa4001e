/*
 * Extends the event-item base with a public MasterBattleMultiEvent field, EventData.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class LobbyEventItemViewModel : LobbyEventItemViewModelBase {
    public MasterBattleMultiEvent EventData;
    public LobbyEventItemViewModel(string id) : 
            base(id) {
    }
}
