/*
 * Concrete view model that adds nothing beyond its base; the constructor only forwards the id.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CastleRushTopPopupViewModel : CastleRushTopPopupViewModelBase {
    
    public CastleRushTopPopupViewModel(string id) : 
            base(id) {
    }

}
