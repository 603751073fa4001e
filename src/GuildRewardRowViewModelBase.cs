/*
 * Wraps one MasterGuildReward in an observable property so a popup row can bind to it, and
 * declares no commands. Reward reads and writes through RewardProperty, which exists only after
 * Bind.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class GuildRewardRowViewModelBase : ViewModel
{
    
    private P<MasterGuildReward> _RewardProperty;
    
    public GuildRewardRowViewModelBase(string id) : 
            base(id)
    {
    }
    
    public virtual P<MasterGuildReward> RewardProperty
    {
        get
        {
            return _RewardProperty;
        }
        set
        {
            _RewardProperty = value;
        }
    }
    
    public virtual MasterGuildReward Reward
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
    
    public override void Bind()
    {
        base.Bind();
        this._RewardProperty = new P<MasterGuildReward>(this, "Reward");
    }
    
    /// <summary>
    /// Only defers to the base, since this row publishes no commands of its own.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // All flags false: the reward is held as a plain value, not as a view model or collection.
        list.Add(new ViewModelPropertyInfo(this._RewardProperty, false, false, false, false));
    }
}
