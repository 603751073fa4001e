/*
 * Gives an action its completion callback. Execute stores the callback, calls Lock and runs
 * OnExecute, and the subclass finishes by calling OnSuccess, which calls Unlock and then the
 * callback. UserAction<T> follows the same order but passes a result. The callback is a single
 * field, so executing the same instance again replaces any earlier callback.
 */
using System;

public abstract class UserAction : BaseUserAction
{
    private Action onSuccess;

    protected UserAction()
    {
    }

    public void Execute(Action onSuccess = null)
    {
        // Stored before OnExecute, because OnExecute may finish at once and call OnSuccess.
        this.onSuccess = onSuccess;
        Lock();
        OnExecute();
    }

    protected void OnSuccess()
    {
        Unlock();
        if (onSuccess != null)
        {
            onSuccess();
        }
    }

    /// <summary>
    /// Shows the message first and completes only when it closes. The unlock, lock and unlock order
    /// comes from ShowMessage followed by OnSuccess.
    /// </summary>
    protected void OnSuccess(string message)
    {
        ShowMessage(message, OnSuccess);
    }
}

public abstract class UserAction<T> : BaseUserAction
{
    private Action<T> onSuccess;

    protected UserAction()
    {
    }

    /// <summary>
    /// Unlike the non-generic version, the callback has no default value, but a null callback is
    /// still tolerated by OnSuccess.
    /// </summary>
    public void Execute(Action<T> onSuccess)
    {
        this.onSuccess = onSuccess;
        Lock();
        OnExecute();
    }

    protected void OnSuccess(T result)
    {
        Unlock();
        if (onSuccess != null)
        {
            onSuccess(result);
        }
    }
}
