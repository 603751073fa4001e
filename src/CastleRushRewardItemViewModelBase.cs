/*
 * Backs one reward entry: a single observable reward and one OpenReward command that takes no
 * argument. Bind creates both, and until it runs the Reward accessor and ExecuteOpenReward would
 * dereference null. FillCommands and FillProperties then list these two members to the framework.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

public class CastleRushRewardItemViewModelBase : ViewModel
{

    private P<RewardInRush> _RewardProperty;

    private Signal<OpenRewardCommand> _OpenReward;

    public CastleRushRewardItemViewModelBase(string id) : 
            base(id)
    {
    }

    public virtual P<RewardInRush> RewardProperty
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

    public virtual RewardInRush Reward
    {
        get
        {
            return RewardProperty.Value;
        }
        set
        {
            RewardProperty.Value = value;
        }
    }

    public virtual Signal<OpenRewardCommand> OpenReward
    {
        get
        {
            return _OpenReward;
        }
        set
        {
            _OpenReward = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        OpenReward = new Signal<OpenRewardCommand>(this);
        // Assigned to the backing field, bypassing the virtual RewardProperty setter, while the
        // signal above goes through its setter; the name string matches the plain Reward accessor.
        _RewardProperty = new P<RewardInRush>(this, "Reward");
    }

    public virtual void ExecuteOpenReward()
    {
        // Builds a new command object on each call and hands it to whatever has subscribed to
        // OpenReward.
        OpenReward.OnNext(new OpenRewardCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OpenReward", OpenReward)
        {
            ParameterType = typeof(void),
        });
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_RewardProperty, false, false, false, false));
    }
}
