using UnityEngine;
using Spine.Unity;

[RequireComponent(typeof(SkeletonAnimation))]
public class SpineFrameSkipper : MonoBehaviour
{
    public const int SPINE_RATE = 30;

    public SpineFrameStep CurrentFrameStep = SpineFrameStep.Skip4;

    private float lastRange;
    private SkeletonAnimation skeletonAnimation;
    private int countFrame;

    public enum SpineFrameStep
    {
        Skip4 = 4,
        Skip8 = 8,
        Skip16 = 16,
    }

    void Start () 
    {
    }

    void OnEnable()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();

        countFrame = 0;
        skeletonAnimation.enabled = false;
        skeletonAnimation.enabled = true;
    }

    void LateUpdate()
    {
        if (skeletonAnimation == null || skeletonAnimation.state == null)
        {
            return;
        }
        var current = skeletonAnimation.state.GetCurrent(0);
        if (current == null)
        {
            return;
        }

        var sk = skeletonAnimation.skeleton;
        var animation = current.Animation;

        int countTotalFrame = Mathf.CeilToInt(animation.Duration * SPINE_RATE);
        int skipStep = ((int)CurrentFrameStep);

        if (countFrame % skipStep == 0)
        {
            if (countFrame > countTotalFrame)
            {
                countFrame = 0;
            }

            lastRange = countFrame / (float)countTotalFrame;

            current.Animation.Apply(sk, 0, lastRange, false, null, false);
        }
        else
        {
            current.Animation.Apply(sk, 0, lastRange, false, null, false);
        }

        countFrame++;
        // tell the skeleton and all constrains to update, this must be called, 
        // however some order doesn't matter, but update transform then apply constrains may cause some problem.
        sk.Update(Time.deltaTime);

        // update the world transform of all bones.
        sk.UpdateWorldTransform(false);
    }
}
