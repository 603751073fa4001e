using UnityEngine;

/// <summary>
/// <para>
/// Interface of LimitTimeBattle
/// </para>
/// </summary>
public class BattleLimitTimeViewBase : BattleView
{
    public BattleLimitTimeViewBase()
    {
    }
    public BattleLimitTimeViewModel BattleLimitTime
    {
        get
        {
            return ((BattleLimitTimeViewModel)(_viewModel));
        }
    }
    /// <summary>
    /// Binds the current time to CurrentTimeChanged, which receives whole numbers. A subclass that
    /// overrides Bind must call base.Bind to keep this binding and the ones from BattleView.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        this.BindProperty(this.BattleLimitTime.CurrentTimeProperty, this.CurrentTimeChanged);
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
