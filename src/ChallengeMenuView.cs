/*
 * Shows or hides the challenge menu with its visibility flag. Each time it is shown, it starts the
 * home-page music and publishes a request to refresh unlocked features.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class ChallengeMenuView : ChallengeMenuViewBase
{
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        ViewBase.SetActive(gameObject, arg1);
        if (arg1)
        {
            AudioManager.Instance.PlayMusicByKey("HomePage");
            Publish(new RefeshUnlockFeatureCommand());
        }
    }
}
