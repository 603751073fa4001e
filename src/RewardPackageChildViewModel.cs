/*
 * Concrete view model that only forwards its id to the base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

public class RewardPackageChildViewModel : RewardPackageChildViewModelBase {
    
    public RewardPackageChildViewModel(string id) : 
            base(id) {
    }
}
