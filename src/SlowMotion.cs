using UnityEngine;
using System;

/// <summary>
/// Slow motion mechanic.
/// </summary>
public class SlowMotion : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before StartSlowMotion, which calls it without a null check.
    /// </summary>
    public Func<float> GetTimeScaleDefault;

    private const float LIMIT_TIME_SCALE_UP = 1f;
    private const float LIMIT_TIME_SCALE_DOWN = 0.1f;
    /// <summary>
    /// Gets the current time scale.
    /// </summary>
    public float TimeScale
    {
        get { return _targetTimeScale; }
    }

    /// <summary>
    /// The current time scale.
    /// </summary>
    private float _targetTimeScale = 1f;

    /// <summary>
    /// Starts the slow motion.
    /// </summary>
    /// <param name="scaleValue">Scale value.</param>
    public void StartSlowMotion(float scaleValue)
    {
        // Old target is kept so its factor can be divided back out of the global scale.
        float oldTimeScale = _targetTimeScale;

        _targetTimeScale = scaleValue;

        // Check if the target time scale falls below the range.
        if (_targetTimeScale < LIMIT_TIME_SCALE_DOWN)
        {
            _targetTimeScale = LIMIT_TIME_SCALE_DOWN;
        }
        // Check if the target time scale goes above range.
        else if (_targetTimeScale > LIMIT_TIME_SCALE_UP)
        {
            _targetTimeScale = LIMIT_TIME_SCALE_UP;
        }

        // Clamped value in [0.1, 1] is multiplied by the default; e.g. 0.05 with default 2 gives
        // 0.1 × 2 = 0.2.
        _targetTimeScale = _targetTimeScale * GetTimeScaleDefault.Invoke();

        // Swaps factors instead of overwriting, so other multipliers on TimeHelper.TimeScale
        // survive; e.g. 1.5 / 1 × 0.2 = 0.3.
        TimeHelper.TimeScale = TimeHelper.TimeScale / oldTimeScale * _targetTimeScale;
    }

    /// <summary>
    /// Resets the slow motion.
    /// </summary>
    public void ResetSlowMotion()
    {
        // Divides out only this component's factor; the target then returns to 1 so a second reset
        // divides by 1.
        TimeHelper.TimeScale /= _targetTimeScale;
        _targetTimeScale = LIMIT_TIME_SCALE_UP;
    }

    /// <summary>
    /// Stops the slow motion.
    /// </summary>
    public void StopSlowMotion()
    {
        ResetSlowMotion();
    }
}
