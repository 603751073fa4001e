/*
 * Global flags that UI code can check before acting on input. IsProcessing marks an action in
 * progress, and DisableAllButton stays set until it is reset. Reset clears both flags together.
 */
using UnityEngine;
using System;

public static class ButtonCommon
{
    public static bool DisableAllButton { get; private set; }

    private static System.Action OnOpenDisableTouch;
    private static bool _isProcessing;
    public static bool IsProcessing
    {
        get
        {
            return _isProcessing;
        }
    }

    private const float SleepDuration = 0.2f;

    /// <summary>
    /// Start processing.
    /// </summary>
    public static void StartProcessing()
    {
        _isProcessing = true;
    }

    /// <summary>
    /// Stop processing.
    /// </summary>
    public static void StopProcessing()
    {
        // The clear is handed to Runner.Delay with SleepDuration, 0.2, rather than done at once as
        // in ResetIsProcessing.
        Runner.Delay(SleepDuration, true, () =>
        {
            _isProcessing = false;
        });
    }

    /// <summary>
    /// Reset everything to original value.
    /// </summary>
    public static void Reset()
    {
        ResetDisableAllButton();
        ResetIsProcessing();
    }

    public static void ResetIsProcessing()
    {
        _isProcessing = false;
    }

    public static void SetDisableAllButton()
    {
        DisableAllButton = true;
    }

    public static void ResetDisableAllButton()
    {
        DisableAllButton = false;
    }
}
