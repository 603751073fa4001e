/*
 * Concrete view model whose only code passes its id to the base constructor.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

public class SevenKnightPointPopupViewModel : SevenKnightPointPopupViewModelBase {
    
    public SevenKnightPointPopupViewModel(string id) : 
            base(id) {
    }
}
