/*
 * Concrete mission reward view model; adds nothing to its base class.
 */
using uFrame.MVVM;

public class MissionRewardViewModel : MissionRewardViewModelBase
{
    public MissionRewardViewModel(string id) : base(id)
    {
    }
}
