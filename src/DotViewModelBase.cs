/*
 * Generated base view model with no properties and no commands. Each override only calls the base
 * implementation, so it behaves as a plain framework ViewModel with an id.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class DotViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    public DotViewModelBase(string id) : 
            base(id) {
    }
    
    public override void Bind() {
        base.Bind();
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
