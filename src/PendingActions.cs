/*
 * Runs queued callbacks one at a time for each ActionContext. Each action receives a completion
 * callback. Only when it calls that callback does the queue lock input, wait 0.1 seconds, unlock
 * and start the next. PendingActions keeps one ActionQueue per context, created on the first
 * AddAction, and ProcessContext starts draining it.
 */
using System;
using System.Collections.Generic;

public class ActionQueue
{
    bool _isProcessing = false;
    readonly Queue<Action<Action>> _queue = new Queue<Action<Action>>();

    public void AddAction(Action<Action> action)
    {
        _queue.Enqueue(action);
    }

    public void ProcessQueue(Action onSuccess = null)
    {
        // A call made while a drain is running returns at once, and its onSuccess is never
        // invoked.
        if (_isProcessing)
            return;

        ProcessQueueInterval(onSuccess);
    }

    void ProcessQueueInterval(Action onSuccess = null)
    {
        if (_queue.Count > 0)
        {
            _isProcessing = true;
            var action = _queue.Dequeue();
            
            // If an action never calls its completion callback, _isProcessing stays true and this
            // queue stops.
            action.Invoke(() =>
            {
                // 各アクションの間にウェイトを短く挿入
                // Add interval.
                EventSystemManager.Instance.Lock(string.Empty);
                Runner.Delay(0.1f, true, () =>
                {
                    EventSystemManager.Instance.Unlock(string.Empty);
                    ProcessQueueInterval(onSuccess);
                });
            });
        }
        else
        {
            // Count is checked again at each step, so actions added during a drain still run
            // before onSuccess.
            _isProcessing = false;
            if (onSuccess != null)
                onSuccess.Invoke();
        }
    }
    
}

public class PendingActions : Service<PendingActions>
{
    readonly Dictionary<ActionContext, ActionQueue> _dict = new Dictionary<ActionContext, ActionQueue>();

    public void AddAction(ActionContext context, Action<Action> action)
    {
        ActionQueue actionQueue = null;

        if (_dict.ContainsKey(context))
        {
            actionQueue = _dict[context];
        }
        else
        {
            actionQueue = new ActionQueue();
            _dict[context] = actionQueue;
        }

        actionQueue.AddAction(action);
    }

    public void ProcessContext(ActionContext context)
    {
        // An unknown context does nothing.
        if (_dict.ContainsKey(context))
        {
            var actionQueue = _dict[context];
            actionQueue.ProcessQueue();
        }
    }

}
