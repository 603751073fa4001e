/*
 * Declares the bindable state and commands of the shop navigator view model: a parameter object, a
 * message, a title, and OK, cancel and change-currency-icon signals. Bind creates every signal and
 * P property. The Param, Message and Title wrappers read through those fields, so they work only
 * after Bind has run. The Execute methods push a fresh command object into the matching signal,
 * and FillCommands and FillProperties publish the same members to the framework.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class ShopNavigatorViewModelBase : ViewModel {
    
    private P<ObjectParam> _ParamProperty;
    
    private P<string> _MessageProperty;
    
    private P<string> _TitleProperty;
    
    private Signal<OkGotoShopCommand> _OkGotoShop;
    
    private Signal<CancelGotoShopCommand> _CancelGotoShop;
    
    private Signal<ChangeCurrencyIconCommand> _ChangeCurrencyIcon;
    
    public ShopNavigatorViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Bind assigns a new P instance to the backing field directly, replacing anything set through
    /// this setter beforehand.
    /// </summary>
    public virtual P<ObjectParam> ParamProperty {
        get {
            return this._ParamProperty;
        }
        set {
            this._ParamProperty = value;
        }
    }
    
    public virtual P<string> MessageProperty {
        get {
            return this._MessageProperty;
        }
        set {
            this._MessageProperty = value;
        }
    }
    
    public virtual P<string> TitleProperty {
        get {
            return this._TitleProperty;
        }
        set {
            this._TitleProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes the current value held by ParamProperty. ShopNavigatorViewModel checks this
    /// value for null before reading its data.
    /// </summary>
    public virtual ObjectParam Param {
        get {
            return this.ParamProperty.Value;
        }
        set {
            this.ParamProperty.Value = value;
        }
    }
    
    public virtual string Message {
        get {
            return this.MessageProperty.Value;
        }
        set {
            this.MessageProperty.Value = value;
        }
    }
    
    public virtual string Title {
        get {
            return this.TitleProperty.Value;
        }
        set {
            this.TitleProperty.Value = value;
        }
    }
    
    public virtual Signal<OkGotoShopCommand> OkGotoShop {
        get {
            return this._OkGotoShop;
        }
        set {
            this._OkGotoShop = value;
        }
    }
    
    public virtual Signal<CancelGotoShopCommand> CancelGotoShop {
        get {
            return this._CancelGotoShop;
        }
        set {
            this._CancelGotoShop = value;
        }
    }
    
    public virtual Signal<ChangeCurrencyIconCommand> ChangeCurrencyIcon {
        get {
            return this._ChangeCurrencyIcon;
        }
        set {
            this._ChangeCurrencyIcon = value;
        }
    }
    
    /// <summary>
    /// base.Bind runs first. Each P is constructed with this view model and the name under which it
    /// is exposed.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.OkGotoShop = new Signal<OkGotoShopCommand>(this);
        this.CancelGotoShop = new Signal<CancelGotoShopCommand>(this);
        this.ChangeCurrencyIcon = new Signal<ChangeCurrencyIconCommand>(this);
        this._ParamProperty = new P<ObjectParam>(this, "Param");
        this._MessageProperty = new P<string>(this, "Message");
        this._TitleProperty = new P<string>(this, "Title");
    }

    public virtual void ExecuteOkGotoShop() {
        this.OkGotoShop.OnNext(new OkGotoShopCommand());
    }
    
    public virtual void ExecuteCancelGotoShop() {
        this.CancelGotoShop.OnNext(new CancelGotoShopCommand());
    }
    
    /// <summary>
    /// The argument travels inside the command object. FillCommands declares its type as long so
    /// that callers know what to pass.
    /// </summary>
    public virtual void ExecuteChangeCurrencyIcon(long argument) {
        this.ChangeCurrencyIcon.OnNext(
                    new ChangeCurrencyIconCommand() {
                            Argument = argument});
    }
    
    /// <summary>
    /// Registers the three signals by name together with their parameter types. OkGotoShop and
    /// CancelGotoShop carry no argument, so their type is void.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OkGotoShop", this.OkGotoShop) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("CancelGotoShop", this.CancelGotoShop) { ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("ChangeCurrencyIcon", this.ChangeCurrencyIcon) { ParameterType = typeof(long) });
    }
    
    /// <summary>
    /// Each entry holds whatever the P field references at call time, which is null before Bind.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_ParamProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MessageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
    }
}
