/*
 * Adds parameterless yes and no callbacks as plain delegate fields, null until a caller assigns
 * them.
 */
using System;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class PopupRequestMoneyViewModel : PopupRequestMoneyViewModelBase {

        public Action CallbackYes;
        public Action CallbackNo;
        
    public PopupRequestMoneyViewModel(string id) : base(id) {
    }
}
