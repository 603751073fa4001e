/*
 * Sets PassBonusRewardViewModel as the view model type for the reward popup and exposes it as
 * PassBonusReward, a cast of ViewModelObject. It binds nothing of its own.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.EventSystems;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;


public class PassBonusRewardViewBase : ViewBase{

    public PassBonusRewardViewBase()
        : base() {
    }

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(PassBonusRewardViewModel);
        }
    }
    
    /// <summary>
    /// The cast throws if ViewModelObject is some other type, and returns null when there is no
    /// view model.
    /// </summary>
    public PassBonusRewardViewModel PassBonusReward {
        get {
            return ((PassBonusRewardViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
