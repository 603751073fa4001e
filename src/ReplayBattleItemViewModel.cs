/*
 * Concrete replay row view model; it adds nothing to the base class.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;

public class ReplayBattleItemViewModel : ReplayBattleItemViewModelBase
{
    public ReplayBattleItemViewModel(string id) : base(id)
    {
    }
}
