/*
 * Adds a SkeletonUtility hierarchy to the attached SkeletonAnimation on demand and returns an
 * object that overrides the skeleton bone named target, so moving that object drives the bone. The
 * result is cached until Dispose, which OnDestroy also calls, clears the references.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

[RequireComponent(typeof(SkeletonAnimation))]
public class SkeletonPathConstraint : MonoBehaviour {
	private const string pathTarget = "target";
	private SkeletonUtility _skeletonUtility;
	private GameObject _pathTarget;
	
	[ContextMenu("GetPathTarget")]
	public GameObject GetPathTarget()
	{
		if(_pathTarget == null)
		{
			_skeletonUtility = gameObject.AddComponent<SkeletonUtility>();
			if (_skeletonUtility == null)
			{
				return null;
			}
			
			// The root follows the skeleton, and the target bone is spawned under it in Override
			// mode. If no bone named target exists, null is returned.
			var boneFollower = _skeletonUtility.SpawnRoot(SkeletonUtilityBone.Mode.Follow, true, true, true);
			if (boneFollower != null)
			{
				var boneFol = boneFollower.GetComponent<SkeletonUtilityBone>();
				var spinePath = _skeletonUtility.skeletonAnimation.Skeleton.FindBone(pathTarget);
				if (spinePath != null)
				{
					_pathTarget = boneFol.skeletonUtility.SpawnBone(spinePath, boneFollower.transform, SkeletonUtilityBone.Mode.Override, true, true, true);
				}
			}
		}

		return _pathTarget;
	}
	
	public void Dispose()
	{
		_skeletonUtility = null;
		_pathTarget = null;
	}

	public void OnDestroy()
	{
		Dispose();
	}
}
