/*
 * Master arena record listing grade ids, ranking reward ids and layered background ids.
 * GetIndexOfGrade gives a grade's position in Grades, and MasterRankingRewards resolves the reward
 * ids once, dropping any with no record, and keeps that list until ResetCache clears it.
 */
using System.Collections.Generic;

public class MasterArena : MasterModel {
	public string Name { get; private set; }
	public string Description { get; private set; }

	public List<long> Grades { get; private set; }	//Danh sách các grade
	public List<long> RankingRewards { get; private set; } // Phần thưởng xếp hạng

	public List<long> ListBackground { get; set; }
	public List<long> ListMidground { get; set; }
	public List<long> ListGround { get; set; }
	public List<long> ListFrontground { get; set; }
	public long Environment { get; set; }

	private List<MasterArenaRankingReward> _masterRankingRewards;

	public override void ResetCache () {
		base.ResetCache();
		_masterRankingRewards = null;
	}

	public int GetIndexOfGrade(long gradeId) {
		// Null or empty Grades returns -1 before IndexOf is reached; IndexOf also returns -1 for
		// an id not in the list.
		if (Grades == null || Grades.Count == 0) {
			return -1;
		}
		return Grades.IndexOf(gradeId);
	}

	public List<MasterArenaRankingReward> MasterRankingRewards {
		get {
			if (_masterRankingRewards == null) {
				_masterRankingRewards = new List<MasterArenaRankingReward>();
				for (var i = 0; i < RankingRewards.Count; i++) {
					var masterArenaRankingReward = DataService<long, MasterData>.Instance.Get<MasterArenaRankingReward>(RankingRewards[i]);
					if (masterArenaRankingReward != null) {
                        _masterRankingRewards.Add(masterArenaRankingReward);
                    }
				}
			}
			return _masterRankingRewards;
		}
	}
}
