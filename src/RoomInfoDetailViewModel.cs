/*
 * Extends the room-detail base with a RoomUpdateRecv message field plus IsInited and
 * IsReturnFromBattle flags.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;

public class RoomInfoDetailViewModel : RoomInfoDetailViewModelBase {
    public com.lanbeto.aya2.flatbuffers.multi.RoomUpdateRecv RoomMsg;
    public bool IsInited;
    public bool IsReturnFromBattle;
    public RoomInfoDetailViewModel(string id) : 
            base(id) {
    }
}
