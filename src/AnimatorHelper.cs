/*
 * Wraps an Animator so callers can start states by name and be told when they end. Play and
 * PlayAtPercent act only if the Animator has a parameter with that name; they record it as the
 * current state and reset the fired-event marker. Each LateUpdate reports the end of a non-looping
 * current state through OnAnimationComplete and disables the Animator. It then scans the current
 * clip's events named CustomEvent1 to CustomEvent3 and passes their float parameter to the
 * matching delegate. Update keeps a smoothed frame rate that sets how wide the window for catching
 * each event is.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Animator))]
public class AnimatorHelper : MonoBehaviour
{
    public delegate void AnimationComplete(string state);

    public AnimationComplete OnAnimationComplete;

    public delegate void CustomEvent(float value);

    public CustomEvent OnCustomEvent1;

    public CustomEvent OnCustomEvent2;

    public CustomEvent OnCustomEvent3;

    private const string CUSTOM_EVENT_1 = "CustomEvent1";

    private const string CUSTOM_EVENT_2 = "CustomEvent2";

    private const string CUSTOM_EVENT_3 = "CustomEvent3";

    #region variable

    private string currentStateName;

    private Animator _animator = null;

    /// <summary>
    /// Time in seconds of the last custom event fired. float.MaxValue means none, so every event in
    /// the clip may fire.
    /// </summary>
    private float _eventFired = 0f;

    /// <summary>
    /// Whole loop count last seen for a looping state. A change clears _eventFired so the events
    /// fire again on each loop.
    /// </summary>
    private int _eventCycle;

    private bool isInit;

    #endregion
    private void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (isInit == false)
        {
            isInit = true;
            _animator = GetComponent<Animator>();          
        }
    }

    void OnEnable()
    {
        if (_animator == null)
            return;

        _animator.enabled = true;
    }

    public bool Play(TriggerName state)
    {
        return Play(state.ToString());
    }

    public bool Play(string state)
    {
        // The name must match an Animator parameter, which is then set as a trigger. With no
        // match, or with no Animator, nothing changes and false is returned.
        var contains = ContainsParam(_animator, state);
        if (contains)
        {
            
            _eventFired = float.MaxValue;
            _animator.enabled = true;
            currentStateName = state;            
            _animator.SetTrigger(state);          
        }

        return contains;
    }

    public bool PlayAtPercent(string state, float percent)
    {
        // A percent outside 0 to 1 returns false. The name is checked as a parameter but then
        // played directly as a state, so the parameter and the state must share it.
        if (percent < 0 || percent > 1)
        {
            return false;
        }

        var contains = ContainsParam(_animator, state);
        if (contains)
        {          
            _eventFired = float.MaxValue;
            _animator.enabled = true;
            currentStateName = state;
            _animator.Play(state, -1, percent);
        }

        return contains;
    }

    public bool PlayAtPercent(TriggerName state, float percent)
    {
        return PlayAtPercent(state.ToString(), percent);
    }

    float deltaTime = 0.0f;
    int _fpsCounter;
    void Update()
    {       
        // Moving average of frame time: each frame closes 10% of the gap. At a steady 0.02 s it
        // nears 0.02, so _fpsCounter nears 50.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        _fpsCounter = Mathf.RoundToInt(1.0f / deltaTime);
    }

    int threshold = 5;
    void LateUpdate()
    {
        if (_animator != null && _animator.enabled == true)
        {
            var animatorStateInfo = _animator.GetCurrentAnimatorStateInfo(0);

            if (animatorStateInfo.IsName(TriggerName.IDLE.ToString()) == false)
            {
                if (animatorStateInfo.IsName(currentStateName) == true)
                {                   
                    // Looping states never end here. Disabling the Animator keeps the check from
                    // firing again, because LateUpdate skips a disabled Animator.
                    if (animatorStateInfo.normalizedTime >= 1f && animatorStateInfo.loop == false)
                    {
                        if(_animator != null)
                        {
                            _animator.enabled = false;
                        }
                    
                        OnCallback(OnAnimationComplete, currentStateName);
                    }
                }
            }

            if(_animator == null)
            {
                return;
            }

            var arrayInfo = _animator.GetCurrentAnimatorClipInfo(0);
            if (arrayInfo != null && arrayInfo.Length > 0)
            {               
                var currentClip = arrayInfo[0].clip;
                var cycle = Mathf.FloorToInt(animatorStateInfo.normalizedTime);
                if (animatorStateInfo.loop && cycle != _eventCycle)
                {
                    _eventCycle = cycle;
                    _eventFired = float.MaxValue;
                }
                // Seconds into the clip. For a looping state only the current loop counts, so
                // normalized time 2.25 on a 2 s clip gives 0.5.
                var seconds = currentClip.length * (animatorStateInfo.loop ? animatorStateInfo.normalizedTime - cycle : animatorStateInfo.normalizedTime);

                if (currentClip != null)
                {
                    for (int i = 0, length = currentClip.events.Length; i < length; i++)
                    {
                        var eventAnim = currentClip.events[i];

                        // An event fires in a short window after its time, of width frameRate /
                        // fps / 5. For example, 30 / 60 / 5 = 0.1 s, so an event at 0.5 fires
                        // between 0.5 and 0.6. The FloatEqual check stops that same event from
                        // firing twice within the window.
                        if (seconds >= eventAnim.time && seconds <= eventAnim.time + currentClip.frameRate / _fpsCounter / threshold && FloatEqual(eventAnim.time, _eventFired, float.Epsilon) == false)
                        {
                            if (eventAnim.functionName.Equals(CUSTOM_EVENT_1))
                            {
                                _eventFired = eventAnim.time;                                                              
                                OnCallback(OnCustomEvent1, eventAnim.floatParameter);
                            }
                            else if(eventAnim.functionName.Equals(CUSTOM_EVENT_2))
                            {
                                _eventFired = eventAnim.time;
                                OnCallback(OnCustomEvent2, eventAnim.floatParameter);
                            }
                            else if (eventAnim.functionName.Equals(CUSTOM_EVENT_3))
                            {
                                _eventFired = eventAnim.time;
                                OnCallback(OnCustomEvent3, eventAnim.floatParameter);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Relative float compare. Exact matches pass; values at or near zero use an absolute limit of
    /// epsilon times FLOAT_MIN_NORMAL; all others compare the difference to the sum of magnitudes.
    /// Against float.MaxValue the ratio is about 1, so no event time counts as equal to it.
    /// </summary>
    public bool FloatEqual(float a, float b, float epsilon)
    {
        var absA = Math.Abs(a);
        var absB = Math.Abs(b);
        var diff = Math.Abs(a - b);

        if (a == b)
        {
            return true;
        }

        if (a == 0 || b == 0 || diff < Utilities.FLOAT_MIN_NORMAL)
        {
            return diff < epsilon * Utilities.FLOAT_MIN_NORMAL;
        }

        return diff / (absA + absB) < epsilon;
    }

    /// <summary>
    /// Dispatch <see cref="OnAnimationComplete"/> if listener object is attached.
    /// </summary>
    /// <param name="action">The AnimationComplete object.</param>
    /// <param name="state">State name.</param>
    private void OnCallback(AnimationComplete action, string state)
    {
        if (action != null)
        {
            action(state);
        }
    }

    private void OnCallback(CustomEvent action, float value)
    {
        if (action != null)
        {
            action(value);
        }
    }

    /// <summary>
    /// Animation events call a method with their function name on this object. These empty bodies
    /// give those calls a target, while the delegates themselves are fired from LateUpdate.
    /// </summary>
    public void CustomEvent1(float value)
    {

    }

    public void CustomEvent2(float value)
    {

    }

    public void CustomEvent3(float value)
    {

    }

    /// <summary>
    /// Linear search of the Animator's parameters by name, of any parameter type. A null Animator
    /// gives false.
    /// </summary>
    public bool ContainsParam(Animator anim, string paramName)
    {
        if (anim == null)
            return false;

        foreach (var item in anim.parameters)
        {
            if (item.name == paramName)
            {
                return true;
            }
        }
        return false;
    }
}
