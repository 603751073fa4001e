/*
 * Records named timestamps between Begin and End, then logs the seconds between each entry and the
 * next one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeSlap : Singleton<TimeSlap>
{
    public bool IsRun;
    public List<KeyValuePair<string, DateTime>> Data = new List<KeyValuePair<string, System.DateTime>>();

    [ContextMenu("Begin")]
    public void Begin()
    {
        Data.Clear();
        IsRun = true;
    }

    [ContextMenu("End")]
    public void End()
    {
        IsRun = false;
        ShowLog();
    }

    public void Slap(string key)
    {
        if (IsRun)
        {
            Data.Add(new KeyValuePair<string, DateTime>(key, DateTime.Now));
        }
        else
        {
            Debug.Log("Is not running...");
        }
    }

    [ContextMenu("Show Log")]
    public void ShowLog()
    {
        // Each key gets the time until the following entry. Example: A at 0 s, B at 1.5 s and C at
        // 2 s log A: 1.5 and B: 0.5. The last key has no successor and is not logged.
        for (int i = 0; i < Data.Count - 1; i++)
        {
            var k = Data[i].Key;
            var v1 = Data[i].Value;
            var v2 = Data[i+1].Value;
            var t = v2 - v1;
            Debug.Log(k + ": " + t.TotalSeconds);
        }
    }
}
