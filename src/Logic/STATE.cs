using com.lanbeto.aya2.flatbuffers.multi;

namespace Logic
{
    /// <summary>
    /// A player's state in the realtime battle, as the battle server puts it in Slot.State: the
    /// same values as the room's PlayerState, under the battle's names.
    /// </summary>
    public enum STATE : sbyte
    {
        WAITING_FOR_ACTION = (sbyte)PlayerState.LOAD_DONE,
        DISCONNECTED = (sbyte)PlayerState.DISCONNECTED,
        RECONNECTING = (sbyte)PlayerState.RECONNECTING,
        LEAVING = (sbyte)PlayerState.LEAVE,
        QUITING_BATTLE = (sbyte)PlayerState.LEAVE
    }
}
