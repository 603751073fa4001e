/*
 * Waiting popup view that shows a localized loading label and an optional animated icon. On a
 * visibility change it shows or hides the icon and sets the CanvasGroup alpha straight to 1 or 0,
 * with no fade. Lock controls whether the black backdrop catches raycasts.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WaitingPopupSystemView : WaitingPopupSystemViewBase
{
    public Image _ImgBlack;
    public TextMeshProUGUI TxtLoading;
    public SimpleAnimator SimpleAnimator; 

    private CanvasGroup _canvasGroup;

    public override void ContentChanged(string arg1)
    {
        // The content argument is ignored. The label always shows the localized "Loading_2" text.
        Utilities.SetText(TxtLoading, Localize.Get("Loading_2"));
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (SimpleAnimator != null)
        {
            // The icon is shown only when the popup is visible and
            // WaitingPopupSystem.IsShowLoadingIcon is true. The animator still resumes on show
            // even when the icon stays hidden.
            Utilities.SetActiveScale(SimpleAnimator.gameObject, arg1 && WaitingPopupSystem.IsShowLoadingIcon);

            if (arg1)
            {
                SimpleAnimator.Resume();
            }
            else
            {
                SimpleAnimator.Stop();
            }
        }

        if(_canvasGroup != null)
        {
            // The alpha snaps with no tween. It is skipped if Awake found no CanvasGroup.
            _canvasGroup.alpha = arg1 ? 1 : 0;
        }
    }

    public override void LockChanged(bool arg1)
    {
        base.LockChanged(arg1);
        if (_ImgBlack == null)
        {
            return;
        }
        // While locked, the backdrop catches clicks, which stops them from reaching UI behind it.
        _ImgBlack.raycastTarget = arg1;
    }

    public override void TransparentChanged(bool arg1)
    {
        base.TransparentChanged(arg1);
    }

    public void Awake()
    {
        // _canvasGroup is private, so it is always looked up from this GameObject.
        if (_canvasGroup == null)
        {
            _canvasGroup = GetComponent<CanvasGroup>();
        }
    }
}
