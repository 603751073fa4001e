/*
 * Two-button popup view model that adds yes and no callbacks as plain delegates, null until
 * assigned.
 */
using System;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class PopupCommonViewModel : PopupCommonViewModelBase {

        public Action CallbackYes;
        public Action CallbackNo;
        
    public PopupCommonViewModel(string id) : base(id) {
    }
}
