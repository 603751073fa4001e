/*
 * Same click handling as ButtonSound. Clicks are ignored while ButtonCommon is processing or all
 * buttons are disabled, except for one forced click. The base click runs inside the processing
 * window, then the sound hook fires, then this class's own onClick event. Its static OnClickSound
 * is separate from ButtonSound's, so each can be set on its own.
 */
#region

using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using uFrame.Kernel;

#endregion

public class ButtonSoundCancel : Button
{
    public static Action OnClickSound { get; set; }
    
    /// <summary>
    /// This field hides Button.onClick. Button's own listeners run inside base.OnPointerClick, and
    /// this event is invoked afterwards.
    /// </summary>
    public UnityEvent onClick;
    public bool DisableSound;

    // using to force button
    private bool _isProcessing;
    private bool _forceClickOneTime;

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (_isProcessing)
        {
            StopProcessing();
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (ButtonCommon.IsProcessing)
            return;

        if (!ButtonCommon.DisableAllButton || _forceClickOneTime)
        {
            // The forced click is consumed here whether or not buttons were disabled.
            _forceClickOneTime = false;
            StartProcessing();
            base.OnPointerClick(eventData);
            StopProcessing();

            if (OnClickSound != null && !DisableSound)
            {
                OnClickSound();
            }

            if (onClick != null)
            {
                onClick.Invoke();
            }
        }
    }

    private void StartProcessing()
    {
        ButtonCommon.StartProcessing();
        _isProcessing = true;
    }

    private void StopProcessing()
    {
        ButtonCommon.StopProcessing();
        _isProcessing = false;
    }

    public void ForceClickOneTime()
    {
        _forceClickOneTime = true;
    }
}
