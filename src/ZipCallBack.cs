/*
 * Merges several callbacks into one: each CreateAction adds a pending count, and onComplete runs
 * when the created actions and Subscribe have brought the count down to zero.
 */
using System;

public class ZipCallBack
{
    protected ZipCallBack()
    {

    }

    public ZipCallBack(Action onComplete)
    {
        _onComplete = onComplete;
        // Starting at 1 holds completion back until Subscribe; for example, two CreateAction calls
        // raise the count to 3, and onComplete runs after both actions and Subscribe have fired.
        this._count = 1;
    }

    private void Descrease()
    {
        this._count--;
        if (this._count <= 0)
        {
            this._onComplete();
        }
    }

    public Action CreateAction()
    {
        _count++;
        Action temp = delegate()
        {
            Descrease();
        };
        return temp;
    }

    public void Subscribe()
    {
        if (this._hasSubcribe == false)
        {
            this._hasSubcribe = true;
            Descrease();
        }
    }

    private Action _onComplete;
    private int _count;
    private bool _hasSubcribe;
}
