/*
 * Responds to a press or click by playing a click sound, running a there-and-back DOTween scale
 * pulse on the background and/or content objects, and then invoking OnClick and OnClickAction when
 * that tween finishes. OnPointerClick and OnPointerDown both lead into OnClickButton, and
 * IsShotOnDown decides which of the two triggers it. _isAnimating blocks re-entry from the start
 * of a pulse until OnTweenComplete clears it, so triggers during a pulse do nothing. OnAnimButton
 * builds the tween, and OnClickButton picks which objects pulse and which tween's completion fires
 * the callbacks.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Assets.Ayakashi2.Scripts.UIComponent
{
    public class UIAnimButton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler
    {
        public enum AnimContentButton
        {
            None = 0,
            OnlyContent = 1,
            OnlyBackground = 2,
            All = 3
        }

        public enum AnimTypeButton
        {
            ScaleUp = 0,
            ScaleDown = 1,
            RotateShake = 2
        }

        public AnimContentButton AnimContent;              // Type of content animation
        public AnimTypeButton AnimType;                    // Type of animation
        public float TweenDuration = 0.2f;                 // Duration of animation
        public float ScaleUpFactor = 1.2f;                 // Scale factor of animation
        public float ScaleDownFactor = 0.8f;               // ScaleDown factor of animation
        /// <summary>
        /// Target local X for a yoyo move that runs alongside a ScaleUp pulse; it is an absolute
        /// position, not an offset, and zero skips the move.
        /// </summary>
        public float MoveX = 0;
        public GameObject GoBackgroundButton;              // GO show background button
        public GameObject GoContentButton;                 // GO show content button
        public UnityEvent OnClick;                         // Callback
        [Tooltip("Animation on Poiter Down instead of Pointer Up")]
        public bool IsShotOnDown = false;
        public bool DisableSound = false;

        /// <summary>
        /// Runs on every press, whatever IsShotOnDown and _isAnimating are.
        /// </summary>
        public Action OnDownAction { get; set; }
        public Action OnClickAction { get; set; }

        /// <summary>
        /// Set when a pulse starts and cleared only in OnTweenComplete; while it is set,
        /// OnClickButton returns at once with no sound and no callbacks.
        /// </summary>
        private bool _isAnimating = false;                 // Flag

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!IsShotOnDown)
            {
                OnClickButton();
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (OnDownAction != null)
            {
                OnDownAction();
            }

            if (IsShotOnDown)
            {
                OnClickButton();
            }
        }

        void OnClickButton()
        {
            // A trigger that arrives while a pulse is still running is ignored.
            if (_isAnimating)
            {
                return;
            }

            _isAnimating = true;

            //----------------------------------------------------------------------
            // Play sound
            if (!DisableSound)
            {
                AudioManager.Instance.PlayLocalSound("ButtonClick");
            }
            //----------------------------------------------------------------------

            //--------------------------------------------------------------------------------------
            // Start animation
            switch (AnimContent)
            {
                case AnimContentButton.OnlyBackground:
                    if (GoBackgroundButton != null)
                    {
                        // When GoBackgroundButton is null no tween is made and the callbacks run
                        // at once.
                        OnAnimButton(GoBackgroundButton).OnComplete(OnTweenComplete);
                    }
                    else
                    {
                        OnTweenComplete();
                    }
                    break;

                case AnimContentButton.OnlyContent:
                    if (GoContentButton != null)
                    {
                        OnAnimButton(GoContentButton).OnComplete(OnTweenComplete);
                    }
                    else
                    {
                        OnTweenComplete();
                    }
                    break;

                // Both objects pulse together; the callbacks hang off the background tween when
                // there is one, otherwise off the content tween.
                case AnimContentButton.All:
                    if (GoBackgroundButton != null)
                    {
                        OnAnimButton(GoBackgroundButton).OnComplete(OnTweenComplete);
                    }

                    if (GoContentButton != null)
                    {
                        // When a background is assigned, only its tween's completion runs the
                        // callbacks, so both tweens should share the same duration.
                        Tweener contentTween = OnAnimButton(GoContentButton);
                        if (GoBackgroundButton == null)
                        {
                            contentTween.OnComplete(OnTweenComplete);
                        }
                    }
                    break;
                case AnimContentButton.None:
                    OnTweenComplete();
                    break;
            }
            //--------------------------------------------------------------------------------------
        }

        /// <summary>
        /// Scales go relative to the object's localScale at press time and yoyo back over two
        /// loops, so one pulse lasts 2 × TweenDuration. For example, scale 1 with ScaleUpFactor 1.2
        /// and TweenDuration 0.2 grows to 1.2 in 0.2 s and returns to 1 in another 0.2 s.
        /// RotateShake falls to the default branch and plays the same scale-up pulse. Only the
        /// scale tween is returned, so nothing waits on the MoveX tween.
        /// </summary>
        Tweener OnAnimButton(GameObject go)
        {
            Tweener tween = null;

            Vector3 vec = go.transform.localScale;

            switch (AnimType)
            {
                case AnimTypeButton.ScaleUp:
                    tween = go.transform.DOScale(new Vector3(ScaleUpFactor * vec.x, ScaleUpFactor * vec.y, ScaleUpFactor * vec.z), TweenDuration)
                       .SetLoops(2, LoopType.Yoyo);

                    if (MoveX != 0)
                    {
                        go.transform.DOLocalMoveX(MoveX, TweenDuration, false).SetLoops(2, LoopType.Yoyo);
                    }

                    break;

                case AnimTypeButton.ScaleDown:
                    tween = go.transform.DOScale(new Vector3(ScaleDownFactor * vec.x, ScaleDownFactor * vec.y, ScaleDownFactor * vec.z), TweenDuration)
                        .SetLoops(2, LoopType.Yoyo);
                    break;
                default:
                    tween = go.transform.DOScale(new Vector3(ScaleUpFactor * vec.x, ScaleUpFactor * vec.y, ScaleUpFactor * vec.z), TweenDuration)
                        .SetLoops(2, LoopType.Yoyo);
                    break;
            }

            return tween;
        }

        /// <summary>
        /// The flag is cleared before the callbacks run, so a callback can start the button again;
        /// the UnityEvent runs before the Action.
        /// </summary>
        private void OnTweenComplete()
        {
            _isAnimating = false;

            if (OnClick != null)
            {
                OnClick.Invoke();
            }

            if (OnClickAction != null)
            {
                OnClickAction();
            }
        }
    }
}
