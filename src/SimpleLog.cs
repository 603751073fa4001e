using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Static in-memory log: every message is added to one shared list that has no size limit. ShowLogs
/// prints each entry with its index, and ClearLogs empties the list.
/// </summary>
public class SimpleLog
{
    public static List<string> logs = new List<string>();

	public static void Log(string log)
	{
		logs.Add(log);
	}

	public static void ShowLogs()
	{
		for (int i = 0; i < logs.Count; i++)
		{
			UnityEngine.Debug.Log(i + ": " + logs[i]);
		}
	}

	public static void ClearLogs()
	{
		logs.Clear();
	}
}
