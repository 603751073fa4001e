using System;
using System.Collections.Generic;

/// <summary>
/// What every service's instance is kept in: ReleaseInstances, at the game's reset, releases each
/// instance made so far (OnRelease) and forgets it, so the next Instance makes a new one.
/// </summary>
public class Service
{
    private static readonly object ReleaseLock = new object();

    private static readonly List<Action> Releases = new List<Action>();

    protected static void AddRelease(Action release)
    {
        lock (ReleaseLock)
        {
            Releases.Add(release);
        }
    }

    public static void ReleaseInstances()
    {
        Action[] releases;
        lock (ReleaseLock)
        {
            releases = Releases.ToArray();
            Releases.Clear();
        }

        foreach (var release in releases)
        {
            release();
        }
    }
}

/// <summary>
/// The one instance of a service, made on first use.
/// </summary>
public class Service<T> : Service where T : class, new()
{
    private static T _instance;

    private static readonly object _lock = new object();

    public static T Instance
    {
        get
        {
            // The lock makes concurrent first reads share one instance.
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new T();
                    AddRelease(Release);
                }
                return _instance;
            }
        }
    }

    private static void Release()
    {
        T instance;
        lock (_lock)
        {
            instance = _instance;
            _instance = null;
        }

        var service = instance as Service<T>;
        if (service != null)
        {
            service.OnRelease();
        }
    }

    private readonly List<Action> _releaseActions = new List<Action>();

    /// <summary>
    /// Sets the service up from the loaded data; the game calls it once the user data is in.
    /// </summary>
    public void Init()
    {
        OnInit();
    }

    protected virtual void OnInit()
    {
    }

    /// <summary>
    /// Keeps an action to run when the service is released (a listener to remove, say).
    /// </summary>
    protected void ExecuteOnRelease(Action action)
    {
        _releaseActions.Add(action);
    }

    /// <summary>
    /// Runs and forgets the actions kept by ExecuteOnRelease.
    /// </summary>
    public virtual void OnRelease()
    {
        var actions = _releaseActions.ToArray();
        _releaseActions.Clear();
        foreach (var action in actions)
        {
            action();
        }
    }
}
