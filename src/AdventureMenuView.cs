/*
 * Shows or hides the adventure menu with its visibility flag. Each time it is shown, it starts the
 * home-page music, refreshes the documentary data and publishes a request to refresh unlocked
 * features. A public handler opens the story menu screen.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class AdventureMenuView : AdventureMenuViewBase
{
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        ViewBase.SetActive(gameObject, arg1);
        if (arg1)
        {
            AudioManager.Instance.PlayMusicByKey("HomePage");
            Service<DocumentaryService>.Instance.OnDataDocumentaryChange();
            Publish(new RefeshUnlockFeatureCommand());
        }
    }
    
    public void OnOpenDocumentary()
    {
        uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(StoryMenuViewModel) });
    }
    
}
