using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Locks the player's input (the scene's EventSystem) while the game runs something that must not
/// be interrupted. Locks are counted per key; input comes back when every lock is released, or on
/// Reset. ForceUnlock lets input through for a system popup while the locks stay counted, and
/// ResumeLock applies them again.
/// </summary>
public class EventSystemManager
{
    private static EventSystemManager _instance;

    public static EventSystemManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new EventSystemManager();
            }
            return _instance;
        }
    }

    private readonly Dictionary<string, int> _locks = new Dictionary<string, int>();
    private bool _forceUnlock;
    private EventSystem _eventSystem;

    public void Lock(string key = "")
    {
        int count;
        _locks.TryGetValue(key, out count);
        _locks[key] = count + 1;
        Apply();
    }

    /// <summary>
    /// Releases one lock of the key; a key with no lock is left as it is.
    /// </summary>
    public void Unlock(string key = "")
    {
        int count;
        if (_locks.TryGetValue(key, out count))
        {
            if (count > 1)
            {
                _locks[key] = count - 1;
            }
            else
            {
                _locks.Remove(key);
            }
        }
        Apply();
    }

    public bool IsLock()
    {
        return _locks.Count > 0;
    }

    public void ForceUnlock()
    {
        _forceUnlock = true;
        Apply();
    }

    public void ResumeLock()
    {
        _forceUnlock = false;
        Apply();
    }

    /// <summary>
    /// Drops every lock and gives input back.
    /// </summary>
    public void Reset()
    {
        _locks.Clear();
        _forceUnlock = false;
        Apply();
    }

    private void Apply()
    {
        if (_eventSystem == null)
        {
            _eventSystem = EventSystem.current;
        }
        if (_eventSystem != null)
        {
            _eventSystem.enabled = _forceUnlock || !IsLock();
        }
    }
}
