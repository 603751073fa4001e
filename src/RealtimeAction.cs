/*
 * Pairs a parameterless callback with whether RealtimeBase drops it after its first run on connect
 * or disconnect.
 */
using System;

public class RealtimeAction
{
    private RealtimeAction() { }
    public RealtimeAction(Action callback, bool isAutoRemove = true)
    {
        IsAutoRemove = isAutoRemove;
        this.Callback = callback;
    }

    public Action Callback { get; private set; }
    public bool IsAutoRemove { get; private set; }
}
