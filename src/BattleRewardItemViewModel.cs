/*
 * Concrete reward-item view model that adds nothing to its generated base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleRewardItemViewModel : BattleRewardItemViewModelBase
{
    public BattleRewardItemViewModel(string id) : base(id)
    {
    }
}
