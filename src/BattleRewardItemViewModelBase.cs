/*
 * Wraps one RecieveReward value in a bindable property, with no commands. Bind must run before
 * Reward is read or written, because it creates the property holder.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleRewardItemViewModelBase : ViewModel
{
    [SerializeField]
    private P<RecieveReward> _RewardProperty;
    public BattleRewardItemViewModelBase(string id) : base(id)
    {
    }
    
	public virtual P<RecieveReward> RewardProperty
    {
        get { return _RewardProperty; }
        set { _RewardProperty = value; }
    }
    /// <summary>
    /// This unwraps RewardProperty and throws if Bind has not yet created the holder.
    /// </summary>
    public virtual RecieveReward Reward
    {
        get { return RewardProperty.Value; }
        set { RewardProperty.Value = value; }
    }
    
    public override void Bind()
    {
        base.Bind();
        _RewardProperty = new P<RecieveReward>(this, "Reward");
    }
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    /// <summary>
    /// The single reward property is registered with all flags false.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_RewardProperty, false, false, false, false));
    }
}
