/*
 * Tracks one registration in RealtimeBase: either a pending request with its timeout timer, stored
 * bytes and timings, or a broadcast listener matched by Type.
 */
using System;
using UnityEngine;

public class RealtimeListener
{
    private RealtimeListener() { }
    public RealtimeListener(int id, int type,
        Action<System.Object> callback, Action<int> callbackError = null)
    {
        this.Id = id;
        this.Type = type;
        this.Callback = callback;
        this.CallbackError = callbackError;
        // New listeners are resent after a reconnect unless the caller turns this off.
        IsSendWhenConnected = true;
    }

    public int Id { get; private set; }

    public byte[] Data { get; set; }
    public int Type { get; private set; }
    public Action<System.Object> Callback { get; set; }
    public Action<int> CallbackError { get; private set; }
    public IDisposable WaitingForTimeOut { get; set; }
    public long TimeSentMsg { get; set; } //milisecond
    public long TimeReceivedMsg { get; set; } //milisecond
    public bool IsSendWhenConnected { get; set; }
    public bool IsPing { get; set; }

    /// <summary>
    /// Disposes the timeout timer and clears it, so a second call does nothing.
    /// </summary>
    public void Remove()
    {
        if (WaitingForTimeOut != null)
        {
            WaitingForTimeOut.Dispose();
            WaitingForTimeOut = null;
        }
    }
}
