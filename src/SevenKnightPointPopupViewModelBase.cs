/*
 * View model base for a point popup with Close and Exchange commands and one property holding a
 * CastleRushScreenViewModel. Bind creates both signals and the property with this model as owner,
 * and the list methods then report them by name. Every wrapper dereferences its backing field, so
 * Bind must run before CastleRushScreen, Close or Exchange is used.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;
using UniRx;

public class SevenKnightPointPopupViewModelBase : ViewModel {
    
    private P<CastleRushScreenViewModel> _CastleRushScreenProperty;
    
    private Signal<CloseCommand> _Close;
    private Signal<ExchangeCommand> _Exchange;

    public SevenKnightPointPopupViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<CastleRushScreenViewModel> CastleRushScreenProperty {
        get {
            return _CastleRushScreenProperty;
        }
        set {
            _CastleRushScreenProperty = value;
        }
    }
    
    public virtual CastleRushScreenViewModel CastleRushScreen {
        get {
            return CastleRushScreenProperty.Value;
        }
        set {
            CastleRushScreenProperty.Value = value;
        }
    }
    
    public virtual Signal<CloseCommand> Close {
        get {
            return _Close;
        }
        set {
            _Close = value;
        }
    }
    
    public virtual Signal<ExchangeCommand> Exchange {
        get {
            return _Exchange;
        }
        set {
            _Exchange = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.Close = new Signal<CloseCommand>(this);;;
        this.Exchange = new Signal<ExchangeCommand>(this);;;
        // The property name string matches the CastleRushScreen wrapper that reads it.
        _CastleRushScreenProperty = new P<CastleRushScreenViewModel>(this, "CastleRushScreen");
    }
    
    public virtual void ExecuteClose() {
        Close.OnNext(new CloseCommand());
    }
    
    /// <summary>
    /// Publishes a fresh ExchangeCommand with no Sender set.
    /// </summary>
    public virtual void ExecuteExchange() {
        Exchange.OnNext(new ExchangeCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("Close", this.Close) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("Exchange", this.Exchange) { ParameterType = typeof(void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Listed with its first flag true, like HeroAnim in the top popup; both hold a view model
        // rather than a plain value.
        list.Add(new ViewModelPropertyInfo(_CastleRushScreenProperty, true, false, false, false));
    }
}
