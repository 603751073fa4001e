using System;
using UnityEngine;

/// <summary>
/// The Runner helpers bound to a behaviour: the runner lives on the behaviour's object, so it
/// stops when that object is destroyed and waits while it is inactive.
/// </summary>
public static class RunnerExtension
{
    public static Runner Delay(this MonoBehaviour behaviour, float time, Action action)
    {
        return Runner.Delay(behaviour.gameObject, time, false, action);
    }

    public static Runner DelayFrame(this MonoBehaviour behaviour, int frame, Action action)
    {
        return Runner.DelayFrame(behaviour.gameObject, frame, action);
    }

    public static Runner DelayOneFrame(this MonoBehaviour behaviour, Action action)
    {
        return Runner.DelayFrame(behaviour.gameObject, 1, action);
    }

    public static Runner Update(this MonoBehaviour behaviour, Action action)
    {
        return Runner.Update(behaviour.gameObject, action);
    }

    public static Runner UpdateUntil(this MonoBehaviour behaviour, Func<bool> condition, Action action)
    {
        return Runner.UpdateUntil(behaviour.gameObject, condition, action);
    }

    public static Runner UpdateInterval(this MonoBehaviour behaviour, float interval, Action action)
    {
        return Runner.UpdateInterval(behaviour.gameObject, interval, action);
    }

    public static Runner UpdateValue(this MonoBehaviour behaviour, float from, float to, float time, Action<float> update, Action onSuccess)
    {
        return Runner.UpdateValue(behaviour.gameObject, from, to, time, update, onSuccess);
    }

    /// <summary>
    /// Stops the runner when there is one.
    /// </summary>
    public static void StopWithoutNull(this Runner runner)
    {
        if (runner != null)
        {
            runner.Stop();
        }
    }
}
