/*
 * Defines the base for user actions. These are step-by-step flows that show popups, ask for
 * confirmation and call server APIs through SocketRequest. Every helper calls Unlock before it
 * hands control to the player or the network, and calls Lock again when control comes back: after
 * Yes in a confirm, after a message closes, or after a successful API response. Errors go to a
 * shared message popup. After the popup closes, the caller's callback runs first and then
 * OnErrorAction. OnSkipErrorStatus can replace the status-code popup entirely.
 */
using System;
using com.lanbeto.aya2.flatbuffers;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;

public abstract class BaseUserAction
{
    /// <summary>
    /// Runs after every error popup is closed, both the message from OnError and the status-code
    /// message from OnStatusError, and always after the caller's own callback.
    /// </summary>
    public Action OnErrorAction
    {
        get; set;
    }

    /// <summary>
    /// When set, API status errors skip the status-code popup. Only this handler is called, with
    /// the error text, and neither the close callback nor OnErrorAction runs.
    /// </summary>
    public Action<string> OnSkipErrorStatus
    {
        get; set;
    }

    protected abstract void OnExecute();

    /// <summary>
    /// Unlock runs first so the player can dismiss the popup.
    /// </summary>
    protected void OnError(string msg, Action onOk = null)
    {
        Unlock();
        OnErrorDefault(msg, onOk);
    }

    private void OnErrorDefault(string msg, Action onOk)
    {
        // An empty or null message shows no popup and calls onOk straight away. OnErrorAction is
        // not invoked on this path.
        if (string.IsNullOrEmpty(msg))
        {
            if (onOk != null)
            {
                onOk();
            }
            return;
        }

        RequestHelper.ShowMessage(string.Empty, msg, Localize.Get("OK_BUTTON"), () =>
        {
            if (onOk != null)
            {
                onOk();
            }

            if (OnErrorAction != null)
            {
                OnErrorAction();
            }
        }, TextAlign.Mid);
    }

    protected void Lock()
    {
    }

    protected void Unlock()
    {
    }

    /// <summary>
    /// Uses the localized Yes and No labels. onYes must not be null, because the Yes callback calls
    /// it without a check.
    /// </summary>
    protected void Confirm(string content, Action onYes, Action onNo = null)
    {
        Confirm(content, Localize.Get("YES_BUTTON"), Localize.Get("NO_BUTTON"), onYes, onNo);
    }

    protected void Confirm(string content, string textYes, string textNo, Action onYes, Action onNo = null)
    {
        // The No path does not call Lock again. The Yes path calls Lock before running onYes,
        // because onYes usually continues the action.
        Unlock();
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand
        {
            Content = content,
            TextYes = textYes,
            TextNo = textNo,
            CallbackNo = () =>
            {
                if (onNo != null)
                {
                    onNo();
                }
            },
            CallbackYes = () =>
            {
                Lock();
                onYes();
            }
        });
    }

    /// <summary>
    /// onClose is invoked without a null check, so callers must pass a callback.
    /// </summary>
    protected void ShowMessage(string content, Action onClose)
    {
        ShowMessage(content, Localize.Get("Accept"), onClose);
    }

    protected void ShowMessage(string content, string textOk, Action onClose)
    {
        Unlock();
        RequestHelper.ShowMessage(string.Empty, content, textOk, () =>
        {
            Lock();
            onClose();
        }, TextAlign.Mid);
    }

    /// <summary>
    /// Unlocks before handing off, because the nested action's Execute calls Lock itself.
    /// </summary>
    protected void CallAction(UserAction action, Action onSuccess)
    {
        Unlock();
        action.Execute(onSuccess);
    }

    /// <summary>
    /// Replaces the request's status-error handler with OnStatusError, so status errors follow
    /// OnSkipErrorStatus and OnErrorAction. onError is passed to the request unchanged.
    /// </summary>
    protected void CallApi<T>(SocketRequest request, Action<T> onSuccess, Action<StatusCode> onError = null) where T : ApiResponse, new()
    {
        request.OverrideOnStatusError((code, errMsg, onClose) => OnStatusError(code, errMsg, onClose));
        Unlock();
        request.Request<T>(response =>
        {
            // Lock runs only on success. No Lock call appears on the error path.
            Lock();

            if (onSuccess != null)
            {
                onSuccess(response);
            }
        }, onError);
    }

    /// <summary>
    /// Wraps the generic overload with EmptyApiResponse for calls whose response body is not used.
    /// </summary>
    protected void CallApi(SocketRequest request, Action onSuccess, Action<StatusCode> onError = null)
    {
        CallApi<EmptyApiResponse>(request, response =>
        {
            if (onSuccess != null)
            {
                onSuccess();
            }
        }, onError);
    }

    private void OnStatusError(StatusCode code, string errMsg, Action<StatusCode> onClose)
    {
        // The skip handler takes priority over the popup. It receives the message text, not the
        // status code.
        if(OnSkipErrorStatus != null)
        {
            OnSkipErrorStatus(errMsg);
        }
        else
        {
            // After the status-code popup closes, onClose gets the code first, then OnErrorAction
            // runs.
            RequestHelper.ShowMessageWithStatusCode(code, () =>
            {
                if (onClose != null)
                {
                    onClose(code);
                }

                if (OnErrorAction != null)
                {
                    OnErrorAction();
                }
            });
        }
    }
}
