/*
 * View model for the reward popup, with no properties or commands. The base overrides only call
 * ViewModel, and the derived class only passes the id on. PassBonusBuyView.ShowFirstReward opens a
 * popup of this type.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM.ViewModels;

public class PassBonusRewardViewModelBase : ViewModel {
    
    public PassBonusRewardViewModelBase(string id) : 
            base(id) {
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}

public class PassBonusRewardViewModel : PassBonusRewardViewModelBase {
    public PassBonusRewardViewModel(string id) : base(id) {
    }
}
