/*
 * Runs work on the thread pool and reports success, errors or logs back on the Unity main thread
 * through UniRx's MainThreadDispatcher. RunInSession records SystemUtil.SessionId when the work is
 * queued. Main-thread callbacks are then dropped if the session has changed, while session 0
 * always runs.
 */
using System;
using System.Threading;

using UniRx;

public static class ThreadHelper
{
    public static void Run(Action action, Action<Exception> onError = null)
    {
        RunInSession(0, action, null, onError);
    }

    public static void Run(Action action, Action onSuccess, Action<Exception> onError = null)
    {
        RunInSession(0, action, onSuccess, onError);
    }

    public static void RunInSession(Action action, Action onSuccess, Action<Exception> onError = null)
    {
        RunInSession(SystemUtil.SessionId, action, onSuccess, onError);
    }

    private static void RunInSession(int sessionId, Action action, Action onSuccess, Action<Exception> onError = null)
    {
        ThreadPool.QueueUserWorkItem(_ =>
        {
            try
            {
                ActionUtil.Execute(action);
                RunOnMainThread(onSuccess, sessionId);
            }
            catch (Exception e)
            {
                if (onError != null)
                {
                    RunOnMainThread(() => ActionUtil.Execute(onError, e), sessionId);
                    return;
                }

                // With no error handler, the exception is logged rather than lost.
                RunOnMainThread(() => UnityEngine.Debug.LogException(e), sessionId);
            }
        });
    }

    public static void RunOnMainThread(Action action, int sessionId = 0)
    {
        // If the dispatcher is not initialized, the action is dropped without being queued.
        if (action != null && MainThreadDispatcher.IsInitialized)
        {
            MainThreadDispatcher.Send(() =>
            {
                // The session is checked when the dispatched action runs, not when it is sent.
                if (sessionId == 0)
                {
                    ActionUtil.Execute(action);
                }
                else if (sessionId == SystemUtil.SessionId)
                {
                    ActionUtil.Execute(action);
                }
            });
        }
    }
}
