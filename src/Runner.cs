/*
 * Runs a callback over frames by adding a Runner component to a host object and handing it a
 * closure that returns true once it is done. Each frame, Update calls the closure and, when it
 * reports done, Stop clears it and destroys the component. The public static helpers all use one
 * shared host made on first use. The internal overloads take any host, so a runner there lives
 * only as long as that object.
 */
using System;
using UnityEngine;

/// <summary>
/// A timed or repeated action run from Update. Each runner is a component; Stop removes it. The
/// static helpers put their runners on one persistent object, so they outlive scene loads.
/// </summary>
public class Runner : MonoBehaviour
{
    /// <summary>
    /// Shared host for the public static helpers; it is created lazily by Host rather than at load.
    /// </summary>
    private static GameObject _host;

    /// <summary>
    /// Per-frame step: returning true ends the runner. Stop sets it to null so no further step runs
    /// before the deferred Destroy takes effect.
    /// </summary>
    private Func<bool> _tick;

    private static GameObject Host
    {
        get
        {
            // Unity's null check is also true for a host that has been destroyed, so a fresh host
            // is made in its place.
            if (_host == null)
            {
                _host = new GameObject("Runner");
                DontDestroyOnLoad(_host);
            }
            return _host;
        }
    }

    public static Runner Delay(float time, Action action)
    {
        return Delay(Host, time, false, action);
    }

    public static Runner Delay(float time, bool ignoreTimeScale, Action action)
    {
        return Delay(Host, time, ignoreTimeScale, action);
    }

    public static Runner DelayFrame(int frame, Action action)
    {
        return DelayFrame(Host, frame, action);
    }

    public static Runner DelayOneFrame(Action action)
    {
        return DelayFrame(Host, 1, action);
    }

    public static Runner Update(Action action)
    {
        return Update(Host, action);
    }

    public static Runner UpdateUntil(Func<bool> condition, Action action)
    {
        return UpdateUntil(Host, condition, action);
    }

    public static Runner UpdateInterval(float interval, Action action)
    {
        return UpdateInterval(Host, interval, action);
    }

    public static Runner UpdateValue(float from, float to, float time, Action<float> update, Action onSuccess)
    {
        return UpdateValue(Host, from, to, time, update, onSuccess);
    }

    internal static Runner Delay(GameObject host, float time, bool ignoreTimeScale, Action action)
    {
        float elapsed = 0f;
        return Run(host, () =>
        {
            // For example, with time 0.5 and frames of 0.2 s, elapsed goes 0.2, 0.4, 0.6, so the
            // action runs on the third frame. A time of 0 or less runs it on the first frame.
            elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed < time)
            {
                return false;
            }
            Call(action);
            return true;
        });
    }

    internal static Runner DelayFrame(GameObject host, int frame, Action action)
    {
        int count = 0;
        return Run(host, () =>
        {
            count++;
            // A frame of 1 runs the action on the first Update. A frame of 0 or less does the
            // same, since count is already 1 there.
            if (count < frame)
            {
                return false;
            }
            Call(action);
            return true;
        });
    }

    internal static Runner Update(GameObject host, Action action)
    {
        return Run(host, () =>
        {
            Call(action);
            return false;
        });
    }

    internal static Runner UpdateUntil(GameObject host, Func<bool> condition, Action action)
    {
        return Run(host, () =>
        {
            if (!condition())
            {
                return false;
            }
            Call(action);
            return true;
        });
    }

    internal static Runner UpdateInterval(GameObject host, float interval, Action action)
    {
        float elapsed = 0f;
        return Run(host, () =>
        {
            elapsed += Time.deltaTime;
            if (elapsed >= interval)
            {
                // Subtracting instead of resetting keeps the overshoot. With interval 0.5 and 0.3
                // s frames, elapsed goes 0.3, 0.6 (call, 0.1 left), 0.4, 0.7 (call). At most one
                // call happens per frame.
                elapsed -= interval;
                Call(action);
            }
            return false;
        });
    }

    internal static Runner UpdateValue(GameObject host, float from, float to, float time, Action<float> update, Action onSuccess)
    {
        float elapsed = 0f;
        return Run(host, () =>
        {
            elapsed += Time.deltaTime;
            // A time of 0 or less gives rate 1, so update gets `to` and onSuccess runs on the
            // first frame. With 0 to 10 over 2 s, after 0.5 s rate is 0.25 and update gets 2.5.
            float rate = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
            if (update != null)
            {
                update(Mathf.Lerp(from, to, rate));
            }
            if (rate < 1f)
            {
                return false;
            }
            Call(onSuccess);
            return true;
        });
    }

    private static Runner Run(GameObject host, Func<bool> tick)
    {
        var runner = host.AddComponent<Runner>();
        runner._tick = tick;
        return runner;
    }

    private static void Call(Action action)
    {
        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// The action does not run any more; a runner already stopped or finished is left as it is.
    /// </summary>
    public void Stop()
    {
        _tick = null;
        // Unity's equality makes this false once the component is destroyed, so stopping a
        // finished runner does nothing more.
        if (this != null)
        {
            Destroy(this);
        }
    }

    private void Update()
    {
        if (_tick != null && _tick())
        {
            Stop();
        }
    }
}
