/*
 * Turns a SpriteRenderer into a pressable button driven by event-system pointer events. A press
 * sets _isPointerOver and plays the press animation. A release while the flag is still set fires
 * CallbackClick, then plays the release animation. Leaving the sprite first clears the flag and
 * plays the release animation without firing. The animation is either a uniform scale tween or a
 * colour tint tween, both run through DOTween for 0.075 seconds.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    private const float AnimationTime = 0.075f;
    private const float AnimationScale = 0.96f;

    public Action CallbackClick;

    public bool IsAnimation = true;
    public SpriteButtonAnimationType AnimationType = SpriteButtonAnimationType.Scale;

    public Color ColorTint = Color.gray;

    private SpriteRenderer _renderer;
    private Color _deltaColor;

    private Color _originColor = Color.white;
    private bool _isPointerOver;

    void Awake()
    {
        _renderer = GetComponent<SpriteRenderer>();
    }

    #region IPointerUpHandler Members

    public void OnPointerUp(PointerEventData eventData)
    {
        // A release after the pointer has left, which cleared the flag, or a release without a
        // matching press is ignored.
        if (!_isPointerOver)
        {
            return;
        }
        _isPointerOver = false;
        RunCallback();
        if (IsAnimation)
        {
            RunAnimUp();
        }
    }

    #endregion

    #region IPointerDownHandler Members

    public void OnPointerDown(PointerEventData eventData)
    {
        _isPointerOver = true;
        if (IsAnimation)
        {
            RunAnimDown();
        }
    }

    #endregion

    #region IPointerExitHandler Members

    public void OnPointerExit(PointerEventData eventData)
    {
        if (_isPointerOver)
        {
            _isPointerOver = false;
            RunAnimUp();
        }
    }

    #endregion

    void RunCallback()
    {
        if (CallbackClick != null)
        {
            CallbackClick();
        }
    }

    void RunAnimDown()
    {
        // The colour is captured at every press, so the tint returns to whatever colour the sprite
        // had at that moment.
        SetupFirst();
        switch (AnimationType)
        {
            case SpriteButtonAnimationType.Scale:
                AnimScaleDown();
                break;

            case SpriteButtonAnimationType.TintColor:
                AnimTintColorDown();
                break;
        }
    }

    void RunAnimUp()
    {
        switch (AnimationType)
        {
            case SpriteButtonAnimationType.Scale:
                AnimScaleUp();
                break;

            case SpriteButtonAnimationType.TintColor:
                AnimTintColorUp();
                break;
        }
    }

    void SetupFirst()
    {
        _originColor = _renderer.color;
        // With an origin of white (1,1,1,1) and the default gray tint (0.5,0.5,0.5,1), the delta
        // is (-0.5,-0.5,-0.5,0). So f = 1 gives gray and f = 0.5 gives (0.75,0.75,0.75,1).
        _deltaColor = ColorTint - _originColor;
    }
    
    #region Animation

    void AnimScaleDown()
    {
        // Sets the same scale, from 1 to 0.96, on every axis, replacing any other scale the
        // transform had.
        DOTween.To(f =>
        {
            transform.localScale = new Vector3(f, f, f);
        }, 1f, AnimationScale, AnimationTime).SetEase(Ease.Linear);
    }

    void AnimScaleUp()
    {
        DOTween.To(f =>
        {
            transform.localScale = new Vector3(f, f, f);
        }, AnimationScale, 1f, AnimationTime).SetEase(Ease.Linear);
    }

    void AnimTintColorDown()
    {
        DOTween.To(f =>
        {
            _renderer.color = _originColor + (f * _deltaColor);
        }, 0f, 1f, AnimationTime).SetEase(Ease.Linear);
    }

    void AnimTintColorUp()
    {
        DOTween.To(f =>
        {
            _renderer.color = _originColor + (f * _deltaColor);
        }, 1f, 0f, AnimationTime).SetEase(Ease.Linear);
    }

    #endregion
}
