/*
 * Holds the observable state and commands for a reward-info popup: a reward, its package, a
 * collection of child view models, and three commands that take no argument. Nothing is usable
 * until Bind runs, because Bind creates every property wrapper, collection and signal. Before that
 * the backing fields are null, and the plain accessors would dereference null. Each Execute method
 * pushes a new command object into its signal. FillCommands and FillProperties then describe those
 * same members to the framework.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

public class CastleRushRewardInfoPopupViewModelBase : ViewModel
{

    private P<RewardInRush> _RewardProperty;

    private P<MasterRewardPackage> _RewardPackageProperty;

    private ModelCollection<RewardPackageChildViewModel> _ListReward;

    private Signal<LoadListRewardCommand> _LoadListReward;

    private Signal<CloseCommand> _Close;

    private Signal<OnShowCommand> _OnShow;

    public CastleRushRewardInfoPopupViewModelBase(string id) : 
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

    public virtual P<MasterRewardPackage> RewardPackageProperty
    {
        get
        {
            return _RewardPackageProperty;
        }
        set
        {
            _RewardPackageProperty = value;
        }
    }

    /// <summary>
    /// Unwraps RewardProperty, so a write goes through the observable wrapper rather than a plain
    /// field, and it needs the wrapper that Bind creates.
    /// </summary>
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

    public virtual MasterRewardPackage RewardPackage
    {
        get
        {
            return RewardPackageProperty.Value;
        }
        set
        {
            RewardPackageProperty.Value = value;
        }
    }

    public virtual ModelCollection<RewardPackageChildViewModel> ListReward
    {
        get
        {
            return _ListReward;
        }
        set
        {
            _ListReward = value;
        }
    }

    public virtual Signal<LoadListRewardCommand> LoadListReward
    {
        get
        {
            return _LoadListReward;
        }
        set
        {
            _LoadListReward = value;
        }
    }

    public virtual Signal<CloseCommand> Close
    {
        get
        {
            return _Close;
        }
        set
        {
            _Close = value;
        }
    }

    public virtual Signal<OnShowCommand> OnShow
    {
        get
        {
            return _OnShow;
        }
        set
        {
            _OnShow = value;
        }
    }

    public override void Bind()
    {
        base.Bind();
        LoadListReward = new Signal<LoadListRewardCommand>(this);
        Close = new Signal<CloseCommand>(this);
        OnShow = new Signal<OnShowCommand>(this);
        // Properties go straight into the backing fields, while the signals above go through the
        // virtual setters, so an override of RewardProperty or RewardPackageProperty never sees
        // these assignments. The name strings match the plain accessors, not the wrapper names.
        _RewardProperty = new P<RewardInRush>(this, "Reward");
        _RewardPackageProperty = new P<MasterRewardPackage>(this, "RewardPackage");
        _ListReward = new ModelCollection<RewardPackageChildViewModel>(this, "ListReward");
    }

    public virtual void ExecuteLoadListReward()
    {
        // Each call builds a fresh command object, so no state carries over from one invocation to
        // the next.
        LoadListReward.OnNext(new LoadListRewardCommand());
    }

    public virtual void ExecuteClose()
    {
        Close.OnNext(new CloseCommand());
    }

    public virtual void ExecuteOnShow()
    {
        OnShow.OnNext(new OnShowCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Reads the signals created in Bind, so it must run after Bind; typeof(void) marks a
        // command that takes no argument.
        list.Add(new ViewModelCommandInfo("LoadListReward", LoadListReward)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("Close", Close)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("OnShow", OnShow)
        {
            ParameterType = typeof(void),
        });
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_RewardProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_RewardPackageProperty, false, false, false, false));
        // The collection is registered with its first two flags set, unlike the two single-value
        // properties.
        list.Add(new ViewModelPropertyInfo(_ListReward, true, true, false, false));
    }
}
