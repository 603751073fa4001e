using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every message the game logs from the moment it is first used, for the cheat panel's log
/// lists.
/// </summary>
public class ExceptionCatcher : Singleton<ExceptionCatcher>
{
    public class LogItem
    {
        public string Condition;
        public string StackTrace;
        public LogType Type;
    }

    public List<LogItem> ListLog = new List<LogItem>();

    void OnEnable()
    {
        Application.logMessageReceived += OnLogReceived;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= OnLogReceived;
    }

    void OnLogReceived(string condition, string stackTrace, LogType type)
    {
        ListLog.Add(new LogItem { Condition = condition, StackTrace = stackTrace, Type = type });
    }
}
