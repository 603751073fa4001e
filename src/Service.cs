using System;
using System.Collections.Generic;

/// <summary>
/// The one instance of a service, made on first use.
/// </summary>
public class Service<T> where T : class, new()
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
                }
                return _instance;
            }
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
