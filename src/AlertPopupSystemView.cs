using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;

/// <summary>
/// Short notice: opaque when shown, starts fading after 2 seconds over 2 seconds, and publishes a
/// close command at 3 seconds.
/// </summary>
public class AlertPopupSystemView : AlertPopupSystemViewBase
{
	public Image _ImgBg;

	RectTransform _rectTransBg;

    Tweener _tweenerText;
    Tweener _tweenerImage;
    IDisposable _disposableKill;
    IDisposable _disposableHide;
    
    private static readonly Color ColorActive = new Color(1, 1, 1, 1);
    private static readonly Color ColorInActive = new Color(1, 1, 1, 0.3f);

    /// <summary>
    /// Initialize following the ViewModel binding
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        
        // Without a background image the view skips its size setup; VisibleChanged then does
        // nothing at all, not even the base call.
        if(_ImgBg == null)
            return;

        _rectTransBg = _ImgBg.GetComponent<RectTransform>();
    }

	/// <summary>
	/// This event updates when the View is made visible or no longer visible.  The view might no longer be visible because it 
	/// is either disabled on its own, or another view has been chosen by the ViewFactory to show.
	/// </summary>
	/// <param name="arg1">The new value of the property</param>
	public override void VisibleChanged(bool arg1)
    {
        if(_ImgBg == null)
            return;
 
         // Kill pending fades and timers first so a re-shown notice restarts its full 2 s / 3 s
         // schedule instead of closing early.
         if (_tweenerText != null)
             _tweenerText.Kill();
 
         if (_tweenerImage != null)
             _tweenerImage.Kill();
 
         if (_disposableKill != null)
             _disposableKill.Dispose();
 
         if (_disposableHide != null)
             _disposableHide.Dispose();
 
         if (arg1)
         {
             SetActive(gameObject, true);
             _TextContent.color = ColorActive;
             _ImgBg.color = ColorActive;
 
             _disposableHide = Observable.Timer(TimeSpan.FromSeconds(2))
                                         .Subscribe(_ =>
                                                    {
                                                        HidePopUp();
                                                    });
             // Close fires at 3 s, one second into the 2 s fade, so the text is still partly
             // visible when the close command is published.
             _disposableKill = Observable.Timer(TimeSpan.FromSeconds(3))
                                         .Subscribe(_ =>
                                                    {
                                                        ClosePopup();
                                                    });
         }
         else
         {
             SetActive(gameObject, false); 
         }

         // Resets colours on both show and hide so a faded notice is opaque the next time it
         // opens.
         _TextContent.color = ColorActive;
         _ImgBg.color = ColorActive;

         UpdateBackground();
         
         base.VisibleChanged(arg1);
    }

    void HidePopUp()
    {
        _tweenerText = _TextContent.DOColor(ColorInActive, 2f);
        _tweenerImage = _ImgBg.DOColor(ColorInActive, 2f);
    }

    void ClosePopup()
    {
        uFrameKernel.Instance.Publish(new CloseAlertPopupCommand());
    }

	/// <summary>
	/// This is called when Content is updated on the view-model.  
	/// </summary>
	/// <param name="arg1">The new value of the property</param>
	public override void ContentChanged(string arg1) 
    {
        SetText(_TextContent, arg1);
        UpdateBackground();
    }

    void UpdateBackground()
    {
        if(_rectTransBg == null)
            return;

        // Background width follows the text plus 50 units of padding, e.g. 200 wide text gives a
        // 250 wide background.
        _rectTransBg.SetWidth(_TextContent.preferredWidth + 50);
    }
}
