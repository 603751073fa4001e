/*
 * Concrete win-screen view model with no additions to its base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleWinViewModel : BattleWinViewModelBase
{
    public BattleWinViewModel(string id) : base(id)
    {
    }
}
