/*
 * Master animator record: MasterAnimations resolves the Animations ids through the master data
 * service once and keeps them until ResetCache, HitPosition and TopPosition turn optional points
 * into vectors with a fallback, and AllSpines lists the hero spine followed by the additional
 * spines for index lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class MasterAnimator : MasterModel {
    private List<MasterAnimation> _masterAnimations;

    public string Name { get; private set; }

    public MasterPoint HitPoint { get; protected set; }
    public MasterPoint TopPoint { get; protected set; }

    public long HeroSpine { get; protected set; }
    public List<long> AdditionalSpines { get; protected set; }
	public List<long> Animations { get; private set; }


    public override void ResetCache () {
		base.ResetCache();
        _masterAnimations = null;
	}

	public List<MasterAnimation> MasterAnimations {
		get {
			if (_masterAnimations == null) {
				_masterAnimations = new List<MasterAnimation>();
				// Each id is looked up in order and its result added without a null check, so
				// positions match Animations.
				foreach (var id in Animations) {
					_masterAnimations.Add(DataService<long, MasterData>.Instance.Get<MasterAnimation>(id));
				}
			}
			return _masterAnimations;
		}
	}

    public Vector3 HitPosition {
        get {
            if (HitPoint == null) {
                // With no point set, falls back to (0, 0.5, 0), since the two-argument Vector3
                // constructor leaves z at 0.
                return new Vector3(0, 0.5f);
            }
            return new Vector3(HitPoint.x, HitPoint.y, HitPoint.y);
        }
    }

    public Vector3 TopPosition {
        get {
            if (TopPoint == null) {
                return new Vector3(0, 0.5f);
            }
            return new Vector3(TopPoint.x, TopPoint.y, TopPoint.y);
        }
    }

    public List<long> AllSpines {
        get {
            var spines = new List<long>();
            spines.Add(HeroSpine);
            spines.AddRange(AdditionalSpines);
            return spines;
        }
    }

    public int GetSpineIndexById(long skinId) {
        // AllSpines builds a fresh list on each read, so two lists are built here; the index
        // follows hero-first order, e.g. the first additional spine gives 1, and an absent id
        // gives -1.
        if (AllSpines.Contains(skinId)) {
            return AllSpines.IndexOf(skinId);
        }
        return -1;
    }
}
