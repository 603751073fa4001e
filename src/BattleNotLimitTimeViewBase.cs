using UnityEngine;

public class BattleNotLimitTimeViewBase : BattleView
{
    public BattleNotLimitTimeViewBase()
    {
    }
    public BattleNotLimitTimeViewModel BattleNotLimitTime
    {
        get
        {
            return ((BattleNotLimitTimeViewModel)(_viewModel));
        }
    }
    /// <summary>
    /// Binds the current time to CurrentTimeChanged. Subclasses that override Bind must call
    /// base.Bind, or they lose this binding and the ones from BattleView.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.BindProperty(this.BattleNotLimitTime.CurrentTimeProperty, this.CurrentTimeChanged);
    }
    /// <summary>
    /// <para>
    /// Do not allow users to modify the contents of this code
    /// </para>
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();
    }

    public virtual void CurrentTimeChanged(int arg1)
    {
    }
}
