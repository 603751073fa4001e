/*
 * Declares a string-keyed event bus: listeners subscribe to an event type with or without a typed
 * payload and get an EventListener handle.
 */
using System;

public interface IEventNotifier
{
    EventListener Listen(string eventType, Action callback);

    EventListener Listen<T>(string eventType, Action<T> callback);

    /// <summary>
    /// ListenOnce returns no handle, so such a listener can only be removed with Remove by event
    /// type or Clear.
    /// </summary>
    void ListenOnce(string eventType, Action callback);

    void ListenOnce<T>(string eventType, Action<T> callback);

    void Notify(string eventType);

    /// <summary>
    /// The payload is passed as object, and the Listen&lt;T&gt; callback receives it typed as T.
    /// </summary>
    void Notify(string eventType, object data);

    bool ContainEvent(string eventType);

    void Remove(string eventType);

    void Remove(EventListener listener);

    void Clear();
}
