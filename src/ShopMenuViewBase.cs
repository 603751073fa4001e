/*
 * Wires a shop menu view to a ShopMenuViewModel. The view copies no inspector properties and only
 * binds a ChangeShopTab command. Bind subscribes ChangeShopTabExecuted to that command. The two
 * ExecuteChangeShopTab overloads publish a new command on it, with or without a ShopTabType
 * argument, and both name the menu's model as Sender.
 */
using System;
using UnityEngine;
using DG.Tweening;
using JsonFx.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using UniRx;
using uFrame.Attributes;
#pragma warning disable AccessToDisposedClosure
#pragma warning disable CS0108
#pragma warning disable CS0649
#pragma warning disable CS1693
public partial class @ShopMenuViewBase : ViewBase {
    [UFToggleGroup("ChangeShopTab"), HideInInspector]
    public bool @_BindChangeShopTab = true ;
    #region Properties
    public override string DefaultIdentifier {
        get  {
            return base.DefaultIdentifier;
        }
    }
    public override Type ViewModelType {
        get  {
            return typeof (ShopMenuViewModel);
        }
    }
    public ShopMenuViewModel ShopMenu {
        get  {
            return ((ShopMenuViewModel)(ViewModelObject));
        }
    }
    #endregion
    /// <summary>
    /// There is nothing to copy, since this view has no serialized model properties, so only base
    /// initialization runs.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    public override void Bind() {
        base.Bind();
        if (_BindChangeShopTab) {
            // Hooks ChangeShopTabExecuted onto ShopMenu.ChangeShopTab, the same command the
            // Execute methods below publish on. With _BindChangeShopTab false, the hook is never
            // attached.
            ViewBindings.BindCommandExecuted<ChangeShopTabCommand>(this ,ShopMenu.ChangeShopTab ,ChangeShopTabExecuted );
        }
    }
    public virtual void ChangeShopTabExecuted(ChangeShopTabCommand command) {
    }
    /// <summary>
    /// Convinence method for executing ChangeShopTab on ShopMenu
    /// </summary>
    public virtual void ExecuteChangeShopTab() {
        // Argument is left unset here; use the overload below when a handler needs to know which
        // tab to open.
        this.ShopMenu.ChangeShopTab.OnNext(new ChangeShopTabCommand{Sender = ShopMenu});
    }
    /// <summary>
    /// Convinence method for executing ChangeShopTab on ShopMenu
    /// </summary>
    public virtual void ExecuteChangeShopTab(ShopTabType arg) {
        // Builds a new command for each call, carrying the requested tab in Argument and the
        // menu's model as Sender.
        this.ShopMenu.ChangeShopTab.OnNext(new ChangeShopTabCommand{Argument = arg, Sender = ShopMenu});
    }
}
