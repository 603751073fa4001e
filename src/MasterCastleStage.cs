/*
 * Castle stage master record: stamina cost, experience, four drop reward lists each paired with
 * its own rate, wave ids, layered background ids, environment and thumbnail ids, a badge title and
 * reward, and a background music id.
 */
using System.Collections.Generic;

public class MasterCastleStage : MasterModel {
	public string Name { get; set; }
	public string Descrition { get; set; }
	public int RequireStamina { get; set; }

	public int Exp { get; set; }
	/// <summary>
	/// Each DropRewardsRate value pairs with the DropRewards list of the same suffix.
	/// </summary>
	public float DropRewardsRate { get; set; }
	public List<MasterReward> DropRewards { get; set; }

	public float DropRewardsRate2 { get; set; }
	public List<MasterReward> DropRewards2 { get; set; }

	public float DropRewardsRate3 { get; set; }
	public List<MasterReward> DropRewards3 { get; set; }

	public float DropRewardsRate4 { get; set; }
	public List<MasterReward> DropRewards4 { get; set; }

	public List<long> Waves { get; set; }

	public List<long> ListBackground { get; set; }
	public List<long> ListMidground { get; set; }
	public List<long> ListGround { get; set; }
	public List<long> ListFrontground { get; set; }
	public long Environment { get; set; }
	public long ThumbnailBackground { get; set; }

	public string BadgeTitle { get; set; }
	public long BadgeReward { get; set; }

	public long BackgroundMusic { get; set; }
}
