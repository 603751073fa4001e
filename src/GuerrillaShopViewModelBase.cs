/*
 * Declares a view model with no properties or commands. Bind, FillCommands and FillProperties only
 * call their base versions, so the framework sees just what ViewModel itself registers.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class GuerrillaShopViewModelBase : ViewModel {
        
        public GuerrillaShopViewModelBase(string id) : 
                base(id) {
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
