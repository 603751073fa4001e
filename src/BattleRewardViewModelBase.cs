/*
 * Reward screen that extends the battle-end view model with a collection of reward item view
 * models. Bind chains to the battle-end setup first.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleRewardViewModelBase : BattleEndStatusViewModel
{
    [SerializeField]
    private ModelCollection<BattleRewardItemViewModel> _Rewards;
    public BattleRewardViewModelBase(string id) : base(id)
    {
    }
    public virtual ModelCollection<BattleRewardItemViewModel> Rewards
    {
        get { return _Rewards; }
        set { _Rewards = value; }
    }
    
    public override void Bind()
    {
        base.Bind();
        // The collection is recreated here, so items added before Bind are discarded.
        _Rewards = new ModelCollection<BattleRewardItemViewModel>(this, "Rewards");
    }
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The collection gets the first two flags, like RewardItems elsewhere.
        list.Add(new ViewModelPropertyInfo(_Rewards, true, true, false, false));
    }
}
