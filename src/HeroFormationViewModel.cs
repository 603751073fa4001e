/*
 * Concrete hero formation view model, adding one plain, non-observable public counter field.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;

public class HeroFormationViewModel : HeroFormationViewModelBase {
    public int loadingComponents;
    
    public HeroFormationViewModel(string id)
        : base(id) {
    }
}
