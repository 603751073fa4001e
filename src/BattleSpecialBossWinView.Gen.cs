/*
 * Maps the special-boss victory view onto BattleWinViewModel and relies entirely on
 * BattleEndStatusView for its bindings.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using UnityEngine.Serialization;

public class BattleSpecialBossWinViewBase : BattleEndStatusView {
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Selects BattleWinViewModel. The inherited bindings still cast the model to
    /// BattleEndStatusViewModel.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(BattleWinViewModel);
        }
    }
    
    /// <summary>
    /// Throws InvalidCastException if the bound model is not a BattleWinViewModel.
    /// </summary>
    public BattleWinViewModel BattleWin {
        get {
            return ((BattleWinViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    #region View Methods
    #endregion
}
