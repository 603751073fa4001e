/*
 * Popup view model whose yes callback receives a MoneyInUseViewModel and whose no callback takes
 * nothing.
 */
using System;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class PopupMoneyUseViewModel : PopupMoneyUseViewModelBase {

        public Action<MoneyInUseViewModel> CallbackYes;
        public Action CallbackNo;
        
    public PopupMoneyUseViewModel(string id) : base(id) {
    }
}
