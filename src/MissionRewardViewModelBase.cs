/*
 * Holds one observable MasterReward and no commands. Bind creates the P object behind Reward, so
 * reading or writing Reward before Bind throws on the null field. FillProperties lists it with all
 * flags false.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class MissionRewardViewModelBase : ViewModel
{
    private P<MasterReward> _RewardProperty;
    public MissionRewardViewModelBase(string id) : base(id)
    {
    }
    public virtual P<MasterReward> RewardProperty
    {
        get { return _RewardProperty; }
        set { _RewardProperty = value; }
    }
    public virtual MasterReward Reward
    {
        get { return RewardProperty.Value; }
        set { RewardProperty.Value = value; }
    }
    public override void Bind()
    {
        base.Bind();
        // Named Reward to match its wrapper property.
        _RewardProperty = new P<MasterReward>(this, "Reward");
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_RewardProperty, false, false, false, false));
    }
}
