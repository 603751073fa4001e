/*
 * Chapter master record with mission id lists per difficulty and conversation ids for each
 * difficulty. Missions flattens the three lists into one cached list tagged by difficulty, kept
 * until ResetCache clears it.
 */
using System.Collections.Generic;
using System.Collections.Generic;

public class MasterChapter : MasterModel {
	public MasterChapter() {
		// RequireChapter starts at 0 until another value is assigned.
		RequireChapter = 0;
	}
	public string Name { get; private set; }
	public string Descrition { get; private set; }
	public int RequireLevel { get; private set; }
	public long RequireChapter { get; private set; }
	public long Background { get; private set; }

	public List<long> MissionsEasy { get; private set; }
	public List<long> MissionsNormal { get; private set; }
	public List<long> MissionsHard { get; private set; }

	public long OpeningConversation { get; set; }
	public long ClosingConversation { get; set; }

	public long OpeningConversationNormal { get; set; }
	public long ClosingConversationNormal { get; set; }

	public long OpeningConversationHard { get; set; }
	public long ClosingConversationHard { get; set; }

	public int MapIndex { get; private set; }

	public int ChapterNo { get; private set; }

	public long BackgroundMusic { get; set; }

	private List<MissionItem> _missions;

	public override void ResetCache () {
		base.ResetCache();
		_missions = null;
	}

	public List<MissionItem> Missions {
		get {
			if (_missions != null) {
				return _missions;
			}

			// Order is Easy, then Normal, then Hard, each in list order; e.g. 2 easy ids and 1
			// hard id give 3 items with the hard one last.
			_missions = new List<MissionItem>();
			foreach (var key in MissionsEasy) {
				_missions.Add(new MissionItem(DifficultyType.Easy, key));
			}
			foreach (var key in MissionsNormal) {
				_missions.Add(new MissionItem(DifficultyType.Normal, key));
			}
			foreach (var key in MissionsHard) {
				_missions.Add(new MissionItem(DifficultyType.Hard, key));
			}
			return _missions;
		}
	}
}
