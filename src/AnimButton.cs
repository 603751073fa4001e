/*
 * A click must pass the active, interactable and global guards. It then takes ButtonCommon's lock,
 * starts the shrink tween, calls PlaySoundAction and BeforeOnClick, runs Button's own click and
 * releases the lock. Interactable and DisableTargetColor repaint targetGraphic with either the
 * color read in Awake or the grey.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Button that shrinks and springs back when clicked, plays the sound of its type and shares the
/// game's tap guards (ButtonCommon) with the other buttons.
/// </summary>
public class AnimButton : Button
{
    public enum ButtonTypeEnum
    {
        Normal,
        Back,
    }

    /// <summary>
    /// Static, so one sound hook serves every AnimButton; when it is null, no sound plays.
    /// </summary>
    public static Action<AnimButton> PlaySoundAction { get; set; }

    public ButtonTypeEnum ButtonType;
    public bool AlwaysInteractable;
    public float ScaleFactor = 0.9f;
    public float TweenDuration = 0.1f;

    public Action BeforeOnClick { get; set; }

    private Color _disableTargetColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    private Color _enableTargetColor = Color.white;
    private bool _hasOriginalScale;
    private Vector3 _originalScale;
    private bool _isProcessing;
    private bool _forceClickOneTime;
    private Tweener _tween;

    public Vector3 OriginalScale
    {
        get
        {
            // The first read captures the current localScale as the rest size, unless
            // UpdateOriginalScale or the setter has set it before.
            if (!_hasOriginalScale)
            {
                UpdateOriginalScale();
            }
            return _originalScale;
        }
        set
        {
            _originalScale = value;
            _hasOriginalScale = true;
        }
    }

    public Color DisableTargetColor
    {
        get { return _disableTargetColor; }
        set
        {
            _disableTargetColor = value;
            UpdateTargetColor();
        }
    }

    public bool Interactable
    {
        get { return interactable; }
        set
        {
            // Unlike the base interactable, setting this also repaints targetGraphic.
            interactable = value;
            UpdateTargetColor();
        }
    }

    public void UpdateOriginalScale()
    {
        OriginalScale = transform.localScale;
    }

    public void ForceClickOneTime()
    {
        _forceClickOneTime = true;
    }

    protected override void Awake()
    {
        base.Awake();
        if (targetGraphic != null)
        {
            // The graphic's color at Awake becomes the enabled color; without a graphic it stays
            // white.
            _enableTargetColor = targetGraphic.color;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Releases the shared lock if the button is destroyed while holding it.
        if (_isProcessing)
        {
            StopProcessing();
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (!IsActive() || !IsInteractable() || ButtonCommon.IsProcessing)
            return;

        // While all buttons are disabled only a button that is always interactable, or one forced
        // to take one click, passes.
        if (ButtonCommon.DisableAllButton && !AlwaysInteractable && !_forceClickOneTime)
            return;

        // A forced pass covers one accepted click and is cleared before anything else runs.
        _forceClickOneTime = false;
        StartProcessing();
        PlayAnimation();

        if (PlaySoundAction != null)
        {
            PlaySoundAction(this);
        }

        if (BeforeOnClick != null)
        {
            BeforeOnClick();
        }

        // The lock is still held here, so a click that the onClick handlers trigger on another
        // AnimButton fails the IsProcessing guard.
        base.OnPointerClick(eventData);
        StopProcessing();
    }

    private void PlayAnimation()
    {
        if (_tween != null)
        {
            _tween.Kill();
        }
        // Resets to OriginalScale after killing any running tween, so a quick second click starts
        // from full size. With 0.9 and 0.1 the button shrinks to 90% in 0.1 s and the Yoyo loop
        // brings it back, 0.2 s in all.
        transform.localScale = OriginalScale;
        _tween = transform.DOScale(OriginalScale * ScaleFactor, TweenDuration).SetLoops(2, LoopType.Yoyo);
    }

    private void UpdateTargetColor()
    {
        if (targetGraphic != null)
        {
            targetGraphic.color = interactable ? _enableTargetColor : _disableTargetColor;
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
}
