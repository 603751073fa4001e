/*
 * Drives registered Spine skeletons from one Update instead of their own. Skeletons in any
 * animation other than idle, stun, tiedup or sleep advance every frame. Skeletons in those four
 * animations advance in batches of _numOfSample per frame, each by deltaTime times _divide. With
 * 12 skeletons, _divide = ceil(12/5) = 3: frames with count 0, 1 and 2 handle indices 0–4, 5–9 and
 * 10–11. Adding or removing a skeleton recomputes _divide and restarts the batch cycle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class SpineRuntimeManager : Singleton<SpineRuntimeManager>
{
    #region Variables

    private List<SkeletonAnimation> _skeletonAnimations;

    [Tooltip("Total skeleton devide by this value")]
    private int _divide = 2;

    /// <summary>
    /// count is the batch for the current frame; -1 means the next Update starts at batch 0.
    /// </summary>
    private int _numOfSample = 5;
    private int count = -1;
	#endregion
	
	#region Properties
	#endregion

	#region Public methods

    public void RemoveSkeletons()
    {
        if (_skeletonAnimations == null)
        {
            return;
        }

        for (int i = 0; i < _skeletonAnimations.Count; i++)
        {
            _skeletonAnimations[i] = null;
        }

        _skeletonAnimations.Clear();
    }

    public void RemoveSkeleton(SkeletonAnimation skeleton)
    {
        if (_skeletonAnimations == null)
        {
            return;
        }

        if (_skeletonAnimations.Contains(skeleton))
        {
            _skeletonAnimations.Remove(skeleton);
        }

        // For example, 6 remaining skeletons give ceil(6/5) = 2 batches.
        _divide = Mathf.CeilToInt((float)_skeletonAnimations.Count / _numOfSample);
        count = -1;
    }

	public void AddSkeleton(SkeletonAnimation skeleton)
	{
		if(_skeletonAnimations == null){
			_skeletonAnimations = new List<SkeletonAnimation>();
		}

        if (skeleton != null)
        {
            // Marks the skeleton for external update; its Update and LaterUpdate then come from
            // this manager.
            skeleton.IsUseExternalUpdate = true;
            _skeletonAnimations.Add(skeleton);
        }

        _divide = Mathf.CeilToInt((float)_skeletonAnimations.Count / _numOfSample);
        count = -1;
	}

	public void Update()
	{
        if (_skeletonAnimations == null
            || _skeletonAnimations.Count == 0)
        {
            return;
        }

        for (int index = 0, length = _skeletonAnimations.Count; index < length; index++)
        {
            SkeletonAnimation skeleton = _skeletonAnimations[index];

            if (skeleton.AnimationName != "idle"
                && skeleton.AnimationName != "stun"
                && skeleton.AnimationName != "tiedup"
                && skeleton.AnimationName != "sleep")
            {
                skeleton.Update(Time.deltaTime);
                skeleton.LaterUpdate();
            }
        }

        count++;

        int multi = count * this._numOfSample;
        for (int i = multi; i < multi + this._numOfSample; i++)
        {
            if (i >= _skeletonAnimations.Count)
            {
                break;
            }

            SkeletonAnimation skeleton = _skeletonAnimations[i];

            if (skeleton.AnimationName == "idle"
                || skeleton.AnimationName == "stun"
                || skeleton.AnimationName == "tiedup"
                || skeleton.AnimationName == "sleep")
            {
                // Scaling by _divide covers the frames this skeleton waits. With _divide 3, each
                // skeleton advances three frames' worth of time every third frame.
                skeleton.Update(Time.deltaTime * _divide);
                skeleton.LaterUpdate();
            }
        }

        if (count >= _divide - 1)
        {
            count = -1;
        }
	}
	#endregion

	#region Private methods
	#endregion
	
	#region Events
	#endregion

	#region Coroutines
	#endregion
}
