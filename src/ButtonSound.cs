/*
 * Button subclass that runs clicks inside the global ButtonCommon processing window. It ignores
 * clicks while ButtonCommon reports a click in progress or while all buttons are disabled. A
 * single forced click is allowed through ForceClickOneTime. After the base click it calls a static
 * sound hook and then the onClick event declared here.
 */
#region

using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using uFrame.Kernel;

#endregion

public class ButtonSound : Button
{
    public static Action OnClickSound { get; set; }

    /// <summary>
    /// This field hides Button.onClick. base.OnPointerClick fires Button's own listeners, and this
    /// separate event is invoked later, after the sound.
    /// </summary>
    public UnityEvent onClick;
    public bool DisableSound;

    // using to force button
    private bool _isProcessing;
    private bool _forceClickOneTime;

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Ends the processing state if the object is destroyed after StartProcessing but before
        // StopProcessing, so ButtonCommon is not left stuck.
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
            // The force flag is used up by this click even when buttons are not disabled.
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
