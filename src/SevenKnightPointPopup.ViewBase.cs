/*
 * Generated base view for the SevenKnightPointPopup. It links the popup's view model to a Castle
 * Rush screen view model taken from a serialized view reference, binds nothing beyond the base,
 * and offers Execute methods that publish Close and Exchange commands with this popup's view model
 * as sender.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.IOC;
using UniRx;
using UnityEngine.Serialization;
using UnityEngine;
public class SevenKnightPointPopupViewBase : uFrame.MVVM.Views.ViewBase {
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public uFrame.MVVM.Views.ViewBase _CastleRushScreen;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(SevenKnightPointPopupViewModel);
        }
    }
    
    /// <summary>
    /// <para>ViewModel</para>
    /// </summary>
    public SevenKnightPointPopupViewModel SevenKnightPointPopup {
        get {
            return ((SevenKnightPointPopupViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var viewModel = ((SevenKnightPointPopupViewModel)(model));
        // An unset reference, or a view whose model is not a CastleRushScreenViewModel, leaves
        // CastleRushScreen null.
        viewModel.CastleRushScreen = ((this._CastleRushScreen == null) ? null : (uFrame.MVVM.Services.ViewService.FetchViewModel(this._CastleRushScreen) as CastleRushScreenViewModel));
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    public virtual void ExecuteClose() {
        this.SevenKnightPointPopup.Close.OnNext(new CloseCommand() {
                    Sender = this.SevenKnightPointPopup,
        });
    }
    
    /// <summary>
    /// A new command object is made on each call, so each tap reaches subscribers as its own
    /// command.
    /// </summary>
    public virtual void ExecuteExchange() {
        this.SevenKnightPointPopup.Exchange.OnNext(new ExchangeCommand() {
                    Sender = this.SevenKnightPointPopup,
        });
    }
}
