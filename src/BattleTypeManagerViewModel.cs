/*
 * Concrete battle-type manager view model that adds nothing to its base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleTypeManagerViewModel : BattleTypeManagerViewModelBase
{
    public BattleTypeManagerViewModel(string id) : base(id)
    {
    }
}
