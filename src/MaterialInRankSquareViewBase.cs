/*
 * Thin subclass of MaterialInRankView that adds a typed MaterialInRank accessor and otherwise
 * hands initialization and binding straight to its base.
 */
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#region Framework

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;

#endregion


public class MaterialInRankSquareViewBase : MaterialInRankView {
    
    public MaterialInRankViewModel MaterialInRank {
        get {
            return ((MaterialInRankViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
}
