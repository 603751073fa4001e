/*
 * Master record for a multi-player battle event: slot ids, a coop slot, the reward type with its
 * reward entries, the modes, and the layered background id lists plus an environment id.
 */
using System.Collections.Generic;

public class MasterBattleMultiEvent : MasterModel {
	public string Name { get; set; }
	public List<long> Slots { get; set; }
	public MasterCoopSlot CoopSlot { get; set; }

	public BattleRealtimeDropType RewardType { get; set; }
	public List<MasterBattleRealtimeMode> Modes { get; set; }
	public List<MasterRewardBattleRealtime> Reward { get; set; }
	public List<long> ListBackground { get; set; }
	public List<long> ListMidground { get; set; }
	public List<long> ListGround { get; set; }
	public List<long> ListFrontground { get; set; }
	public long Environment { get; set; }
}
