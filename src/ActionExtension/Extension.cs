/*
 * Extension methods that invoke an Action or Action<T> only when it is non-null, so callers can
 * skip their own null checks.
 */
using System;

namespace ActionExtension
{
    public static class Extension
    {
        public static void Execute(this Action action)
        {
            if (action != null)
            {
                action.Invoke();
            }
        }

        public static void Execute<T>(this Action<T> action, T data)
        {
            if (action != null)
            {
                action.Invoke(data);
            }
        }
    }
}
