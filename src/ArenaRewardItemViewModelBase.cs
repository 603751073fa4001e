/*
 * Gives a reward item a computed Reward text that follows its Ruby and Topaz values, alongside a
 * required point count and a long-valued grade icon. Bind creates the five properties and then
 * calls ResetReward. ResetReward binds Reward to ComputeReward with TopazProperty and RubyProperty
 * as dependents, so a change to either one recomputes the text. ComputeReward here returns null,
 * and subclasses supply the real text by overriding it. PointRequest and GradeIcon play no part in
 * the computation.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;
using UniRx;
using System.Collections.Generic;
using System.Linq;

public class ArenaRewardItemViewModelBase : ViewModel
{
    /// <summary>
    /// Holds the current computed-property subscription so that ResetReward can dispose it before
    /// creating a new one. It is null until the first ResetReward call.
    /// </summary>
    private IDisposable _RewardDisposable;
    
    private P<string> _RewardProperty;
    
    private P<int> _PointRequestProperty;
    
    private P<int> _RubyProperty;
    
    private P<int> _TopazProperty;
    
    private P<long> _GradeIconProperty;
    
    public ArenaRewardItemViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<string> RewardProperty
    {
        get
        {
            return this._RewardProperty;
        }
        set
        {
            this._RewardProperty = value;
        }
    }
    
    public virtual P<int> PointRequestProperty
    {
        get
        {
            return this._PointRequestProperty;
        }
        set
        {
            this._PointRequestProperty = value;
        }
    }
    
    public virtual P<int> RubyProperty
    {
        get
        {
            return this._RubyProperty;
        }
        set
        {
            this._RubyProperty = value;
        }
    }
    
    public virtual P<int> TopazProperty
    {
        get
        {
            return this._TopazProperty;
        }
        set
        {
            this._TopazProperty = value;
        }
    }
    
    public virtual P<long> GradeIconProperty
    {
        get
        {
            return this._GradeIconProperty;
        }
        set
        {
            this._GradeIconProperty = value;
        }
    }
    
    public virtual string Reward
    {
        get
        {
            return this.RewardProperty.Value;
        }
        set
        {
            this.RewardProperty.Value = value;
        }
    }
    
    public virtual int PointRequest
    {
        get
        {
            return this.PointRequestProperty.Value;
        }
        set
        {
            this.PointRequestProperty.Value = value;
        }
    }
    
    public virtual int Ruby
    {
        get
        {
            return this.RubyProperty.Value;
        }
        set
        {
            this.RubyProperty.Value = value;
        }
    }
    
    public virtual int Topaz
    {
        get
        {
            return this.TopazProperty.Value;
        }
        set
        {
            this.TopazProperty.Value = value;
        }
    }
    
    public virtual long GradeIcon
    {
        get
        {
            return this.GradeIconProperty.Value;
        }
        set
        {
            this.GradeIconProperty.Value = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this._RewardProperty = new P<string>(this, "Reward");
        this._PointRequestProperty = new P<int>(this, "PointRequest");
        this._RubyProperty = new P<int>(this, "Ruby");
        this._TopazProperty = new P<int>(this, "Topaz");
        this._GradeIconProperty = new P<long>(this, "GradeIcon");
        // ResetReward must follow the property creation above, because it reads _RewardProperty,
        // TopazProperty and RubyProperty.
        this.ResetReward();
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Reward, the property bound through ToComputed, is the only one registered with the
        // fourth flag set.
        list.Add(new ViewModelPropertyInfo(this._RewardProperty, false, false, false, true));
        list.Add(new ViewModelPropertyInfo(this._PointRequestProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._RubyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._TopazProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._GradeIconProperty, false, false, false, false));
    }
    
    /// <summary>
    /// Lists the properties whose changes trigger ComputeReward. An override of ComputeReward that
    /// reads any other property needs that property added here, or the text goes stale when its
    /// value changes.
    /// </summary>
    public virtual System.Collections.Generic.IEnumerable<IObservableProperty> GetRewardDependents()
    {
        yield return this.TopazProperty;
        yield return this.RubyProperty;
    }
    
    public virtual void ResetReward()
    {
        // Disposing the previous subscription first keeps repeated ResetReward calls from leaving
        // several computations writing to Reward.
        if (this._RewardDisposable != null)
        {
            this._RewardDisposable.Dispose();
        }
        // DisposeWith(this) ties the new subscription to this view model. The ToArray snapshot
        // means the dependents are collected only once, at reset time.
        this._RewardDisposable = this._RewardProperty.ToComputed(new System.Func<string>(this.ComputeReward), GetRewardDependents().ToArray()).DisposeWith(this);
    }
    
    public virtual string ComputeReward()
    {
        // With this base result, Reward stays null whatever Ruby and Topaz hold, unless a subclass
        // overrides the method.
        return default(string);
    }
}
