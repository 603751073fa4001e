/*
 * Extends the player-detail base with plain fields and auto-properties that hold slot, room,
 * formation and hero data. None of them are reactive or registered by FillProperties.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class PlayerMultiDetailViewModel : PlayerMultiDetailViewModelBase {
    public com.lanbeto.aya2.flatbuffers.multi.Slot PlayerMulti;
    public long RoomId;
    public PlayerMultiDetailViewModel(string id) : 
            base(id) {
    }
    public UserFormation UserFormation {
        get;
        set;
    }
    public List<UserHero> UserHeroes {
        get;
        set;
    }
    public List<UserHeroSlot> UserHeroSlots {
        get;
        set;
    }
}
