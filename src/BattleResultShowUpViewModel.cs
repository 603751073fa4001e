/*
 * Adds a plain MasterReward list, kept apart from the bindable RewardItems collection, and a slot
 * for an IDisposable that nothing here disposes.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleResultShowUpViewModel : BattleResultShowUpViewModelBase
{
    public List<MasterReward> Rewards = new List<MasterReward>();
    public BattleResultShowUpViewModel(string id) : base(id)
    {
    }

    public System.IDisposable Disposable { get; set; }
}
