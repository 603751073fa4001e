/*
 * Concrete floor view model that adds nothing to its generated base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

// ReSharper disable once CheckNamespace
public class TowerFloorViewModel : TowerFloorViewModelBase {
    
    public TowerFloorViewModel(string id) : 
            base(id) {
    }
}
