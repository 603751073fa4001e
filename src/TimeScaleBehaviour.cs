/*
 * Applies a temporary multiplier to Time.timeScale for a duration counted in unscaled time.
 * StartBehaviour divides out the multiplier already applied, multiplies in the new one and starts
 * counting. Update calls Reset once the duration has elapsed, and Reset divides the multiplier
 * back out.
 */
using UnityEngine;
using System;

public class TimeScaleBehaviour : MonoBehaviour
{
    private float _duration = 1f;
    private float _preTimeScaleStart = 1f;
    private float _baseTimeScale = 1f;
	private float _timeScaleDefault = 1f;
    private bool _isRunning;
    private float _currentDuration;
    /// <summary>
    /// Current TimeScale
    /// </summary>
    public float TimeScale
    {
        get { return _preTimeScaleStart; }
    }

	public float TimeScaleDefault
	{
		get {
			return _timeScaleDefault;
		}
		set {
			_timeScaleDefault = value;
		}
	}

    public System.Action OnComplete;
    public System.Action OnStart;


    void Start()
    {
    }

    void Update()
    {
        if (!_isRunning) return;

		// Multiplying by TimeScaleDefault shortens the wait: a duration of 1 with a default of 2
		// ends after 0.5 real seconds.
		_currentDuration += Time.unscaledDeltaTime * TimeScaleDefault;

        if (_currentDuration >= _duration)
            Reset();
    }

    public void StartBehaviour(float start, float duration)
    {
        _isRunning = true;
        _duration = duration;
        _currentDuration = 0;
        // Example: with timeScale 2 and a previous factor of 1, the base is 2, and a start of 0.5
        // then sets timeScale to 1. A previous factor of zero keeps the earlier base.
        _baseTimeScale = _preTimeScaleStart != 0f ? Time.timeScale / _preTimeScaleStart : _baseTimeScale;
        Time.timeScale = _baseTimeScale * start;
        _preTimeScaleStart = start;

        if (OnStart != null)
        {
            OnStart();
        }
    }

    public void Reset()
    {
        if (_isRunning)
        {
            if (OnComplete != null)
            {
                // OnComplete runs before the time scale is restored, so it still sees the scaled
                // value.
                OnComplete();
            }

            _isRunning = false;

            Time.timeScale = _preTimeScaleStart != 0f ? Time.timeScale / _preTimeScaleStart : _baseTimeScale;
            _preTimeScaleStart = 1;
            _currentDuration = 0;
        }
    }
}
