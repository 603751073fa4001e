/*
 * Concrete reward-screen view model that adds nothing to its base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleRewardViewModel : BattleRewardViewModelBase
{
    public BattleRewardViewModel(string id) : base(id)
    {
    }
}
