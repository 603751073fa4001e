/*
 * Master arena grade record with a name, description, sub-grade ids, a first-join reward id, a
 * second reward id held in InitialRewardRefacter, and an icon id.
 */
using System.Collections.Generic;
using System.Collections.Generic;

public class MasterArenaGrade : MasterModel {
	public string Name { get; private set; }
	public string Description { get; private set; }
	public List<long> SubGrades { get; private set; }

	// The first time join
	public long InitialReward { get; private set; }
    public long InitialRewardRefacter { get; private set; }

    public long Icon { get; private set; }
}
