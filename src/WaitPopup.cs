/*
 * Wraps an asynchronous check in a waiting popup. Execute opens the popup and runs the subclass's
 * OnExecute. When the subclass calls its callback, the popup closes and the caller's onSuccess
 * runs. The popup closes only through that callback.
 */
using System;
using uFrame.Kernel;

public abstract class VerifyAction
{
    protected abstract void OnExecute(Action onSuccess);
    public void Execute(Action onSuccess)
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        OnExecute(() =>
        {
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            onSuccess();
        });
    }
}
public class VerifyResourceAdventure : VerifyAction
{
    protected override void OnExecute(Action onSuccess)
    {
    }
}
