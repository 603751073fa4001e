/*
 * Counts pending actions: call Increase when each one starts and Decrease when it finishes.
 */
using System;

/// <summary>
/// Lớp này sử dụng để đợi hành động, khi count == 0 thì gọi callback
/// </summary>
public class WaitingForNextAction
{
    public WaitingForNextAction()
    {
        _count = 0;
    }

    public void SetActionCallBack(Action callback, bool isResetCount = true)
    {
        _callback = callback;
        if (isResetCount == true)
        {
            _count = 0;
        }
    }

    public Action GetActionCallBack()
    {
        return _callback;
    }

    public void Increase()
    {
        _count++;
    }

    public void Decrease()
    {
        _count--;

        // The callback is cleared before it runs, so it fires once per SetActionCallBack and may
        // safely set a new one; for example, two Increases then two Decreases fire it on the
        // second Decrease.
        if (_count == 0 && _callback != null)
        {
            var tempAction = _callback;
            _callback = null;
            tempAction();
        }
    }

    public int Count
    {
        get
        {
            return this._count;
        }
    }

    private Action _callback;
    private int _count;
}
