/*
 * Routes string-keyed events to callbacks: Listen and ListenOnce wrap each callback as an
 * Action<object> in an EventListener, and Notify passes one data object to the active listeners of
 * a key. EventNotifier<T> adds a lazily created shared instance for code that holds no notifier of
 * its own.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Instance makes one shared T per closed generic type; each EventNotifier object still keeps its
/// own listener table.
/// </summary>
public class EventNotifier<T> : EventNotifier
where T : IEventNotifier, new()
{
    private static IEventNotifier _instance;

    public EventNotifier() {}

    public static IEventNotifier Instance
    {
        get
        {
            if (_instance == null)
            {
				_instance = new T();
            }

			return _instance;
        }
    }
}

/// <summary>
/// String-keyed event bus. Listeners of an event are called in the order they listened; a listener
/// made by ListenOnce is removed before it is called, a paused one is skipped. Calls may come from
/// any thread: the listener table is locked, listeners are called outside the lock.
/// </summary>
public class EventNotifier : IEventNotifier
{
    private readonly object _locker = new object();
    private readonly Dictionary<string, List<EventListener>> _listeners = new Dictionary<string, List<EventListener>>();

    public EventListener Listen(string eventType, Action callback)
    {
        // The notified data is ignored.
        return Add(eventType, false, delegate { callback(); });
    }

    public EventListener Listen<T>(string eventType, Action<T> callback)
    {
        // Null data becomes default(T); other data is cast, so a value of another type throws
        // inside Notify and stops the listeners after it.
        return Add(eventType, false, delegate(object data) { callback(data == null ? default(T) : (T)data); });
    }

    public void ListenOnce(string eventType, Action callback)
    {
        Add(eventType, true, delegate { callback(); });
    }

    public void ListenOnce<T>(string eventType, Action<T> callback)
    {
        Add(eventType, true, delegate(object data) { callback(data == null ? default(T) : (T)data); });
    }

    private EventListener Add(string eventType, bool isOnce, Action<object> onNotify)
    {
        var listener = new EventListener
        {
            EventType = eventType,
            IsOnce = isOnce,
            OnNotify = onNotify
        };

        lock (_locker)
        {
            List<EventListener> list;
            if (!_listeners.TryGetValue(eventType, out list))
            {
                list = new List<EventListener>();
                _listeners[eventType] = list;
            }

            list.Add(listener);
        }

        return listener;
    }

    public void Notify(string eventType)
    {
        Notify(eventType, null);
    }

    public void Notify(string eventType, object data)
    {
        // Gathering under the lock and calling afterwards lets a callback listen, remove or notify
        // again without changing the list being walked.
        var called = new List<EventListener>();
        lock (_locker)
        {
            List<EventListener> list;
            if (!_listeners.TryGetValue(eventType, out list))
            {
                return;
            }

            foreach (var listener in list)
            {
                if (!listener.Pause)
                {
                    called.Add(listener);
                }
            }

            // A paused once-listener stays registered until it is notified while not paused.
            list.RemoveAll(listener => listener.IsOnce && !listener.Pause);
        }

        foreach (var listener in called)
        {
            listener.OnNotify(data);
        }
    }

    public bool ContainEvent(string eventType)
    {
        lock (_locker)
        {
            List<EventListener> list;
            return _listeners.TryGetValue(eventType, out list) && list.Count > 0;
        }
    }

    /// <summary>
    /// Drops every listener of the event type.
    /// </summary>
    public void Remove(string eventType)
    {
        lock (_locker)
        {
            _listeners.Remove(eventType);
        }
    }

    public void Remove(EventListener listener)
    {
        if (listener == null)
        {
            return;
        }

        lock (_locker)
        {
            List<EventListener> list;
            // Removing a listener twice, or one not in the list, does nothing.
            if (listener.EventType != null && _listeners.TryGetValue(listener.EventType, out list))
            {
                list.Remove(listener);
            }
        }
    }

    public void Clear()
    {
        lock (_locker)
        {
            _listeners.Clear();
        }
    }
}
