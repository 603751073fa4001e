using System.Collections.Generic;

/// <summary>
/// Tutorial battle stage: the player's formation and heroes, the enemy wave ids and the scene
/// layer ids.
/// </summary>
public class MasterTutorialStage : MasterModel {
	public long Formation { get; set; }
	public int FormationLevel { get; set; }
	public List<HeroSlot> Heroes { get; set; }

	public List<long> Waves { get; set; }

	public List<long> ListBackground { get; set; }
	public List<long> ListMidground { get; set; }
	public List<long> ListGround { get; set; }
	public List<long> ListFrontground { get; set; }
	public long Environment { get; set; }

	public long BackgroundMusic { get; set; }
}
