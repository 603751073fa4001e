/*
 * Shows and hides the full-screen loading cover with DOTween fades on a CanvasGroup.
 * ContentChanged fills the message and loading label from localized text. VisibleChanged first
 * runs CoverChanged, which fades or snaps the group's alpha according to LoadingPopupSystem's
 * IsFadeIn and IsFadeOut flags. When fading out finishes, FadeComplete stops the animator, hides
 * the label and sets the layer view model's Visible to false.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class LoadingPopupSystemView : LoadingPopupSystemViewBase
{
    public Image _ImgCover;
    public Transform _TransCover;
    /// <summary>
    /// Seconds for the fade-out. Fade-in uses a quarter of this value.
    /// </summary>
    public float FadeDuration = 1;
    public CanvasGroup _canvasGroup;
    public SimpleAnimator SimpleAnimator;
    public TextMeshProUGUI TxtLoading;

    /// <summary>
    /// Holds the running fade, if any, so a new visibility change can stop it first.
    /// </summary>
    private Tweener _tweenerSystemCover;

    public override void ContentChanged(string arg1)
    {
        if (arg1 == null)
        {
            // A null message falls back to the localized "Loading_1" text. An empty string is
            // shown as it is.
            arg1 = Localize.Get("Loading_1");
        }
        SetText(_TextContent, arg1);

        if (_ImgCover != null)
        {
            // Resets the cover image to opaque black each time the content changes.
            _ImgCover.color = Color.black;
        }

        Utilities.SetText(TxtLoading, Localize.Get("Loading_2"));
    }

    public override void VisibleChanged(bool arg1)
    {
        // Runs the fade before the base visibility handling.
        CoverChanged(arg1);
        base.VisibleChanged(arg1);
    }

    public void CoverChanged(bool arg1)
    {
        if (_tweenerSystemCover != null)
        {
            // Kills the previous fade so that two tweens never write alpha at the same time.
            // Without this, a fast show then hide could leave the wrong final alpha.
            _tweenerSystemCover.Kill();
        }

        if(SimpleAnimator != null && arg1)
        {
            SimpleAnimator.Resume();
        }

        if(TxtLoading != null && arg1)
        {
            Utilities.SetActiveScale(TxtLoading.gameObject, true);
        }

        if (!arg1)
        {
            if (LoadingPopupSystem.IsFadeOut)
            {
                // Fades alpha from 1 to 0 over FadeDuration. Only after the fade ends does
                // FadeComplete hide the layer.
                _tweenerSystemCover = DOTween.To(val =>
                {
                    _canvasGroup.alpha = val;
                }, 1, 0, FadeDuration).OnComplete(FadeComplete);


            }
            else
            {
                _canvasGroup.alpha = 0;
                // Without a fade, alpha drops at once and the completion steps run right away.
                FadeComplete();
            }
        }
        else
        {
            if (LoadingPopupSystem.IsFadeIn)
            {
                // Fades alpha from 0 to 1 over a quarter of FadeDuration. With the default of 1
                // second that is 0.25 seconds. No completion callback is attached.
                _tweenerSystemCover = DOTween.To(val =>
                {
                    _canvasGroup.alpha = val;
                }, 0, 1, FadeDuration * 0.25f);
            }
            else
            {
                _canvasGroup.alpha = 1;
            }
        }
    }

    private void FadeComplete()
    {
        if (SimpleAnimator != null)
        {
            SimpleAnimator.Stop();
        }
        if (TxtLoading != null)
        {
            Utilities.SetActiveScale(TxtLoading.gameObject, false);
        } 
        if (LoadingPopupSystem.LayerViewModel != null)
        {
            // Hides the whole layer that holds this popup, not just the cover alpha.
            LoadingPopupSystem.LayerViewModel.Visible = false;
        }
    } 

    private void Awake()
    {
        // Falls back to the CanvasGroup on this GameObject when none is assigned in the inspector.
        if (_canvasGroup == null)
        {
            _canvasGroup = GetComponent<CanvasGroup>();
        }
    }
}
