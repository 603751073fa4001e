/*
 * Castle tower record with stamina settings, weaker data and stage ids; IndexOfStage gives a
 * stage's position in Stages, or -1 when it is absent.
 */
using System.Collections.Generic;
using System.Collections.Generic;

public class MasterCastleTower : MasterModel {
	public string Name { get; private set; }
	public int MaxStamina { get; private set; }
	public int RefreshStaminaTime { get; private set; }
	public List<CastleTowerWeakerData> WeakerDatas { get; private set; }
	public List<long> Stages { get; private set; }

	public int IndexOfStage(long masterStageId) {
		return Stages.IndexOf(masterStageId);
	}
}
