/*
 * Holds one broadcast that RealtimeBase buffered, together with its error code and the listener's
 * callbacks, until LoadAllStoreData replays it on the main thread.
 */
using System;
using UnityEngine;

public class RealtimeStoreData
{
    private RealtimeStoreData() { }
    public RealtimeStoreData(object data, object dataCache, int error, Action<System.Object> callback, Action<int> callbackError = null)
    {
        this.Data = data;
        this.DataCache = dataCache;
        this.Error = error;
        this.Callback = callback;
        this.CallbackError = callbackError;
    }

    public object Data { get; private set; }
    public object DataCache { get; private set; }
    public int Error { get; private set; }
    public Action<System.Object> Callback { get; private set; }
    public Action<int> CallbackError { get; private set; }
}
