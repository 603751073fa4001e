/*
 * One event subscription; each instance's Id is the next value of a shared static counter.
 */
using System;

public class EventListener
{
    private static long _counter;
	
    public string EventType;
    public bool IsOnce;
    public bool Pause;
    public Action<object> OnNotify;

    public EventListener()
    {
        _counter++;
        Id = _counter;
    }

    public long Id { get; private set; }
}
