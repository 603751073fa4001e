/*
 * Ties a Spine skeleton's looping track-0 animation to the object's active state: enabling plays
 * "mail_notify" and disabling plays "idle". Each switch clears the tracks and reinitializes the
 * skeleton first, and it is skipped when the skeleton or its state is missing.
 */
using UnityEngine;

public class MailboxHomePage : MonoBehaviour
{
    public Spine.Unity.SkeletonAnimation SkeletonAnimation;

    private void OnEnable()
    {
        if (SkeletonAnimation !=  null && SkeletonAnimation.state != null)
        {
            SkeletonAnimation.state.ClearTracks();
            SkeletonAnimation.Initialize(true);
            SkeletonAnimation.state.SetAnimation(0, "mail_notify", true);
        }
    }

    private void OnDisable()
    {
        if (SkeletonAnimation != null && SkeletonAnimation.state != null)
        {
            SkeletonAnimation.state.ClearTracks();
            SkeletonAnimation.Initialize(true);
            SkeletonAnimation.state.SetAnimation(0, "idle", true);
        }
    }
}
