/*
 * Result of a realtime multiplayer battle: it carries the event, mode and player slot master
 * records on top of the shared result fields.
 */
using com.lanbeto.aya2.flatbuffers.multi;

public class BattleRealtimeResultData : BattleResultData
{
    public MasterBattleMultiEvent MasterBattleMultiEvent { get; set; }

    public MasterBattleRealtimeMode MasterBattleRealtimeMode { get; set; }

    public MasterPlayerMultiSlot MasterPlayerMultiSlot { get; set; }
}
