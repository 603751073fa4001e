/*
 * Master record holding a list of RushStageInWeek entries.
 */
using System.Collections.Generic;

public class MasterCastleRush : MasterModel {
	public List<RushStageInWeek> Stages { get; set; }
}
