/*
 * Adds an IDisposable field outside the registered properties, null until a caller assigns it.
 */
using System;
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class ShopMenuViewModel : ShopMenuViewModelBase {
    public IDisposable ReloadPackageDisposable;
    
    public ShopMenuViewModel(string id) : base(id) {
    }
}
