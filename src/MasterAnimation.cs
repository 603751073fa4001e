/*
 * Master animation record filled from a dictionary: ParseDict reads each field by key, with 0 or
 * empty-name defaults for the id, name and camera data, then clears the cache. AllEvents lazily
 * merges the plain Events with one event built from each ProjectileEvent, and keeps that merged
 * list until ResetCache runs, which ParseDict does at its end so a re-parse never serves events
 * built from the previous data.
 */
using System.Collections.Generic;

public class MasterAnimation : MasterModel {
	public string Name { get; private set; }
	public float Duration { get; private set; }
	public bool AttackEachTargetOnce { get; private set; }
	public SkillMoveType MoveType { get; private set; }
	public float SpeedMoveTo { get; private set; }
	public float SpeedMoveBack { get; private set; }
    public float MaxDistance { get; private set; }
    public AnimationType Type { get; private set; }
	public long CameraData { get; private set; }
	public float CameraDuration { get; private set; }
	public bool IsRootAnimation { get; private set; }
	public List<MasterAnimationEvent> Events { get; private set; }
	public List<ProjectileEvent> ProjectileEvents { get; private set; }

	public override void ParseDict (Dictionary<string, object> dict) {
		Id 						= Parser.GetLong(dict, "id", 0);
		Name 					= Parser.GetString(dict, "Name", string.Empty);
		Duration 				= Parser.GetFloat(dict, "Duration");
		AttackEachTargetOnce 	= Parser.GetBool(dict, "AttackEachTargetOnce");
		MoveType 				= Parser.GetEnum<SkillMoveType>(dict, "MoveType");
		SpeedMoveTo 			= Parser.GetFloat(dict, "SpeedMoveTo");
		SpeedMoveBack 			= Parser.GetFloat(dict, "SpeedMoveBack");
		MaxDistance 			= Parser.GetFloat(dict, "MaxDistance");
		Type 					= Parser.GetEnum<AnimationType>(dict, "Type");
		CameraData 				= Parser.GetLong(dict, "CameraData", 0);
		CameraDuration 			= Parser.GetFloat(dict, "CameraDuration");
		IsRootAnimation 		= Parser.GetBool(dict, "IsRootAnimation");
		Events 					= Parser.GetListModel<MasterAnimationEvent>(dict, "Events");
		ProjectileEvents		= Parser.GetListModel<ProjectileEvent>(dict, "ProjectileEvents");
		// Runs after Events and ProjectileEvents are assigned; otherwise AllEvents could keep
		// returning the merge of the old lists.
		ResetCache();
	}

	public override void ResetCache () {
		base.ResetCache();
		_allEvents = null;
	}

	private List<MasterAnimationEvent> _allEvents;
	public List<MasterAnimationEvent> AllEvents {
		get {
			if (_allEvents != null) {
				return _allEvents;
			}

			// Order is fixed: all plain events first, then projectile events in their list order;
			// e.g. 2 events and 1 projectile give 3 entries, the projectile one last.
			_allEvents = new List<MasterAnimationEvent>();
			_allEvents.AddRange(Events);
			foreach (var projectile in ProjectileEvents) {
				_allEvents.Add(new MasterAnimationEvent(projectile));
			}
			return _allEvents;
		}
	}
}
