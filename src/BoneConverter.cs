/*
 * Declares a private SkeletonAnimation field and defines no behaviour.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using Spine;

public class BoneConverter : MonoBehaviour {
    SkeletonAnimation _skeletonAnimation;
}
