/*
 * Describes a login reward campaign with a time window, flags, filters and reward entries. Days
 * and RewardItems lazily turn each reward's ItemId into a package through RewardService, and
 * ResetCache clears both caches.
 */
using UnityEngine;
using System.Collections.Generic;

public class MasterLoginReward : MasterModel
{
	public string Title {
		get;
		set;
	}

	public string Description {
		get;
		set;
	}

	public long StartTime {
		get;
		set;
	}

	public long EndTime {
		get;
		set;
	}

	public bool ForNewBie {
		get;
		set;
	}

	public bool LoginEvent {
		get;
		set;
	}

	public List<long> Filters {
		get;
		set;
	}

	public List<LoginRewardItem> Rewards {
		get;
		set;
	}

	public long Background {
		get;
		set;
	}

	private List<MasterRewardPackage> _days;

	private List<MasterRewardPackage> _rewardItems;

	public override void ResetCache ()
	{
		base.ResetCache();
		_days = null;
		_rewardItems = null;
	}

	public List<MasterRewardPackage> Days {
		get {
			if (_days == null) {
				_days = new List<MasterRewardPackage> ();
                // Built once, with one entry per reward in order and null lookups included, so
                // indexes line up with Rewards; Rewards must be non-null.
                for (int i = 0; i < Rewards.Count; i++) {
                    MasterRewardPackage rw = Service<RewardService>.Instance.GetMasterRewardPackageById (Rewards [i].ItemId);
                    _days.Add (rw);
                }
			}
			
			return _days;
		}
	}

	public List<MasterRewardPackage> RewardItems {
		get {
			if (_rewardItems == null) {
				_rewardItems = new List<MasterRewardPackage> ();
				for (int i = 0; i < Rewards.Count; i++) {
					MasterRewardPackage rw = Service<RewardService>.Instance.GetMasterRewardPackageById (Rewards [i].ItemId);
					_rewardItems.Add (rw);
				}
			}
			
			return _rewardItems;
		}
	}

	public bool IsValidNow()
	{
		// A zero StartTime or a zero EndTime removes the limit entirely, so either one being zero
		// makes the reward valid now. Otherwise both bounds are inclusive: with start 100 and end
		// 200, the times 100 and 200 pass and 201 fails.
		if (StartTime == 0)
			return true;
		if (EndTime == 0)
			return true;
		long dt = TimeHelper.CurrentTimeStamp();
		if (dt < StartTime)
			return false;
		if (dt > EndTime)
			return false;
		return true;
	}
}
