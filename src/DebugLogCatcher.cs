using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the engine's log messages in order, so the cheat menu can show them.
/// </summary>
public class DebugLogCatcher : AutoCreateInstance<DebugLogCatcher>
{
    public List<string> Logs = new List<string>();

    void Awake()
    {
        Application.logMessageReceived += OnLog;
    }

    void OnDestroy()
    {
        Application.logMessageReceived -= OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        Logs.Add(type == LogType.Log ? condition : type + ": " + condition + "\n" + stackTrace);
    }
}
