/*
 * Null-safe helpers for invoking callbacks. The Execute overloads are extension methods that call
 * a delegate only when it is not null. The ExecuteOnce overloads take the delegate field by ref,
 * clear it, and then call the saved copy, so a stored callback fires at most once.
 */
using UnityEngine;
using System;

public static class ActionUtil
{
	public static void Execute(this Action action)
	{
        if (action != null)
		{
			action();
		}
	}

	public static void Execute<T>(this Action<T> action, T data)
	{
        if (action != null)
		{
			action(data);
		}
	}

	public static void Execute<T1, T2>(this Action<T1, T2> action, T1 data1, T2 data2)
	{
        if (action != null)
		{
			action(data1, data2);
		}
	}

	public static void ExecuteOnce(ref Action action)
	{
        if (action != null)
		{
			// The field is cleared before the call, so a callback that assigns a new handler to
			// the same field keeps it, and a nested ExecuteOnce on that field finds null and does
			// nothing.
			var pending = action;
			action = null;

			pending();
		}
	}

	public static void ExecuteOnce<T>(ref Action<T> action, T data)
	{
        if (action != null)
		{
			var pending = action;
			action = null;

			pending(data);
		}
	}

	public static void ExecuteOnce<T1, T2>(ref Action<T1, T2> action, T1 data1, T2 data2)
	{
        if (action != null)
		{
			var pending = action;
			action = null;

			pending(data1, data2);
		}
	}
}
