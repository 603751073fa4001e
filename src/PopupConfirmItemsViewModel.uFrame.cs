/*
 * Holds the state of a confirmation popup: six text values, a collection that accepts items of any
 * type, and yes and no commands. A subclass adds caller-supplied callback fields. Bind must run
 * before any accessor, Execute method or Fill method, because Bind is what creates the holders,
 * the Items collection and both signals. ExecuteConfirmYes and ExecuteConfirmNo each send a fresh,
 * empty command through their signal; nothing in this code invokes CallbackYes or CallbackNo.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Serialization;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;


public class PopupConfirmItemsViewModelBase : ViewModel {
    
	private P<string> _ItemViewNameProperty;
	
	private P<string> _TextYesProperty;
	
	private P<string> _TextNoProperty;
	
	private P<string> _TitleProperty;
	
	private P<string> _CenterMessageProperty;
	
	private P<string> _BottomMessageProperty;
	
	/// <summary>
	/// Declared with element type object, so any kind of item can be added, and code reading items
	/// back has to cast them.
	/// </summary>
	private ModelCollection<object> _Items;
	
	private Signal<ConfirmNoCommand> _ConfirmNo;
	
	private Signal<ConfirmYesCommand> _ConfirmYes;
		
	public PopupConfirmItemsViewModelBase(string id) : 
			base(id) {
    }
    
    public virtual P<string> ItemViewNameProperty {
        get {
            return _ItemViewNameProperty;
        }
        set {
            _ItemViewNameProperty = value;
        }
    }
    
    public virtual P<string> TextYesProperty {
        get {
            return _TextYesProperty;
        }
        set {
            _TextYesProperty = value;
        }
    }
    
    public virtual P<string> TextNoProperty {
        get {
            return _TextNoProperty;
        }
        set {
            _TextNoProperty = value;
        }
    }
    
    public virtual P<string> TitleProperty {
        get {
            return _TitleProperty;
        }
        set {
            _TitleProperty = value;
        }
    }
    
    public virtual P<string> CenterMessageProperty {
        get {
            return _CenterMessageProperty;
        }
        set {
            _CenterMessageProperty = value;
        }
    }
    
    public virtual P<string> BottomMessageProperty {
        get {
            return _BottomMessageProperty;
        }
        set {
            _BottomMessageProperty = value;
        }
    }
    
    public virtual string ItemViewName {
        get {
            return ItemViewNameProperty.Value;
        }
        set {
            ItemViewNameProperty.Value = value;
        }
    }
    
    public virtual string TextYes {
        get {
            return TextYesProperty.Value;
        }
        set {
            TextYesProperty.Value = value;
        }
    }
    
    public virtual string TextNo {
        get {
            return TextNoProperty.Value;
        }
        set {
            TextNoProperty.Value = value;
        }
    }
    
    public virtual string Title {
        get {
            return TitleProperty.Value;
        }
        set {
            TitleProperty.Value = value;
        }
    }
    
    public virtual string CenterMessage {
        get {
            return CenterMessageProperty.Value;
        }
        set {
            CenterMessageProperty.Value = value;
        }
    }
    
    public virtual string BottomMessage {
        get {
            return BottomMessageProperty.Value;
        }
        set {
            BottomMessageProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Assigning a new collection here replaces the one Bind created under the name "Items". A list
    /// FillProperties filled earlier still holds the old collection.
    /// </summary>
    public virtual ModelCollection<object> Items {
        get {
            return _Items;
        }
        set {
            _Items = value;
        }
    }
    
    public virtual Signal<ConfirmNoCommand> ConfirmNo {
        get {
            return _ConfirmNo;
        }
        set {
            _ConfirmNo = value;
        }
    }
    
    public virtual Signal<ConfirmYesCommand> ConfirmYes {
        get {
            return _ConfirmYes;
        }
        set {
            _ConfirmYes = value;
        }
    }

    /// <summary>
    /// The signals are assigned through their virtual setters, while the holders and Items are
    /// written straight to their fields. Overriding a setter such as ItemViewNameProperty's
    /// therefore does not intercept what Bind assigns.
    /// </summary>
    public override void Bind() {
        base.Bind();
		ConfirmNo = new Signal<ConfirmNoCommand>(this);
		ConfirmYes = new Signal<ConfirmYesCommand>(this);
		_ItemViewNameProperty = new P<string>(this, "ItemViewName");
		_TextYesProperty = new P<string>(this, "TextYes");
		_TextNoProperty = new P<string>(this, "TextNo");
		_TitleProperty = new P<string>(this, "Title");
		_CenterMessageProperty = new P<string>(this, "CenterMessage");
		_BottomMessageProperty = new P<string>(this, "BottomMessage");
		_Items = new ModelCollection<object>(this, "Items");
    }
    
    /// <summary>
    /// Pushes a new ConfirmNoCommand with no fields set; ExecuteConfirmYes below works the same way
    /// on ConfirmYes.
    /// </summary>
    public virtual void ExecuteConfirmNo() {
        ConfirmNo.OnNext(new ConfirmNoCommand() {
                });}
    
    public virtual void ExecuteConfirmYes() {
        ConfirmYes.OnNext(new ConfirmYesCommand() {
                });}      
    
    /// <summary>
    /// Both commands are listed with ParameterType typeof(void), since their Execute methods take
    /// no argument.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ConfirmNo", ConfirmNo) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("ConfirmYes", ConfirmYes) { ParameterType = typeof (void) });
    }
    
    /// <summary>
    /// _Items is the only entry here with the second flag true; the six text holders pass all four
    /// flags as false.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_ItemViewNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TextYesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TextNoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CenterMessageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_BottomMessageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Items, false, true, false, false));
    }
}
public class PopupConfirmItemsViewModel : PopupConfirmItemsViewModelBase {
    
    /// <summary>
    /// CallbackYes, CallbackNo and CallbackParam are plain public fields rather than holders, so
    /// FillProperties does not list them.
    /// </summary>
    public Action<object> CallbackYes;
    
    public Action<object> CallbackNo;
    
    public object CallbackParam;
    
    public PopupConfirmItemsViewModel(string id) : 
            base(id) {
    }
}
