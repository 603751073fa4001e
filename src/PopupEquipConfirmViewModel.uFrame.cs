/*
 * Holds the state of an equipment confirmation popup: text values, a special flag, a use case and
 * a collection of EquipViewModel entries, along with three commands. The subclass adds PassParam,
 * which fills this state in one call. It copies the texts, callbacks, use case and parent model,
 * then rebuilds Equips to match the list it is given. Bind must run before PassParam or any
 * accessor, because Bind creates every holder, the Equips collection and the signals that
 * PassParam and the Fill methods use.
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


public class PopupEquipConfirmViewModelBase : ViewModel {
    
	private P<string> _TextNoProperty;
	
	private P<string> _TextYesProperty;
	
	private P<bool> _IsSpecialProperty;
	
	private P<string> _TitleProperty;
	
	private P<string> _BottomMessageProperty;
	
	private P<string> _CenterMessageProperty;
	
	/// <summary>
	/// Receives the use case passed to PassParam; FillProperties flags it differently from the text
	/// and bool holders.
	/// </summary>
	private P<BagOfEquipUseCase> _UseCaseProperty;
	
	/// <summary>
	/// Typed to EquipViewModel, so only equipment view models can be added, and PassParam rebuilds
	/// it from a List&lt;EquipViewModel&gt;.
	/// </summary>
	private ModelCollection<EquipViewModel> _Equips;
	
	private Signal<PopupConfirmYesCommand> _PopupConfirmYes;
	
	private Signal<PopupConfirmNoCommand> _PopupConfirmNo;
	
	private Signal<LoadPopupConfirmEquipCommand> _LoadPopupConfirmEquip;
		
	public PopupEquipConfirmViewModelBase(string id) : 
			base(id) {
    }
    
    public virtual P<string> TextNoProperty {
        get {
            return _TextNoProperty;
        }
        set {
            _TextNoProperty = value;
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
    
    public virtual P<bool> IsSpecialProperty {
        get {
            return _IsSpecialProperty;
        }
        set {
            _IsSpecialProperty = value;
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
    
    public virtual P<string> BottomMessageProperty {
        get {
            return _BottomMessageProperty;
        }
        set {
            _BottomMessageProperty = value;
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
    
    public virtual P<BagOfEquipUseCase> UseCaseProperty {
        get {
            return _UseCaseProperty;
        }
        set {
            _UseCaseProperty = value;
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
    
    public virtual string TextYes {
        get {
            return TextYesProperty.Value;
        }
        set {
            TextYesProperty.Value = value;
        }
    }
    
    public virtual bool IsSpecial {
        get {
            return IsSpecialProperty.Value;
        }
        set {
            IsSpecialProperty.Value = value;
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
    
    public virtual string BottomMessage {
        get {
            return BottomMessageProperty.Value;
        }
        set {
            BottomMessageProperty.Value = value;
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
    
    public virtual BagOfEquipUseCase UseCase {
        get {
            return UseCaseProperty.Value;
        }
        set {
            UseCaseProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<EquipViewModel> Equips {
        get {
            return _Equips;
        }
        set {
            _Equips = value;
        }
    }
    
    public virtual Signal<PopupConfirmYesCommand> PopupConfirmYes {
        get {
            return _PopupConfirmYes;
        }
        set {
            _PopupConfirmYes = value;
        }
    }
    
    public virtual Signal<PopupConfirmNoCommand> PopupConfirmNo {
        get {
            return _PopupConfirmNo;
        }
        set {
            _PopupConfirmNo = value;
        }
    }
    
    public virtual Signal<LoadPopupConfirmEquipCommand> LoadPopupConfirmEquip {
        get {
            return _LoadPopupConfirmEquip;
        }
        set {
            _LoadPopupConfirmEquip = value;
        }
    }

    /// <summary>
    /// Runs the base Bind first, then creates the signals through their setters and the holders and
    /// Equips directly in their fields. Calling it again replaces every instance.
    /// </summary>
    public override void Bind() {
        base.Bind();
		PopupConfirmYes = new Signal<PopupConfirmYesCommand>(this);
		PopupConfirmNo = new Signal<PopupConfirmNoCommand>(this);
		LoadPopupConfirmEquip = new Signal<LoadPopupConfirmEquipCommand>(this);
		_TextNoProperty = new P<string>(this, "TextNo");
		_TextYesProperty = new P<string>(this, "TextYes");
		_IsSpecialProperty = new P<bool>(this, "IsSpecial");
		_TitleProperty = new P<string>(this, "Title");
		_BottomMessageProperty = new P<string>(this, "BottomMessage");
		_CenterMessageProperty = new P<string>(this, "CenterMessage");
		_UseCaseProperty = new P<BagOfEquipUseCase>(this, "UseCase");
		_Equips = new ModelCollection<EquipViewModel>(this, "Equips");
    }
    
    /// <summary>
    /// Each of the three Execute methods pushes a new command with no fields set through its
    /// signal.
    /// </summary>
    public virtual void ExecutePopupConfirmYes() {
        PopupConfirmYes.OnNext(new PopupConfirmYesCommand() {
                });}
    
    public virtual void ExecutePopupConfirmNo() {
        PopupConfirmNo.OnNext(new PopupConfirmNoCommand() {
                });}
    
    public virtual void ExecuteLoadPopupConfirmEquip() {
        LoadPopupConfirmEquip.OnNext(new LoadPopupConfirmEquipCommand() {
                });}      
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("PopupConfirmYes", PopupConfirmYes) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("PopupConfirmNo", PopupConfirmNo) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("LoadPopupConfirmEquip", LoadPopupConfirmEquip) { ParameterType = typeof (void) });
    }
    
    /// <summary>
    /// _UseCaseProperty alone has the third flag set, _Equips alone has the first two flags set,
    /// and every text and bool holder passes four false flags.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_TextNoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TextYesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsSpecialProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TitleProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_BottomMessageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CenterMessageProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_UseCaseProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_Equips, true, true, false, false));
    }
}
public class PopupEquipConfirmViewModel : PopupEquipConfirmViewModelBase {
    
    /// <summary>
    /// Stores the parentModel argument from PassParam.
    /// </summary>
    public ViewModel ViewModel;
    
    public Action<object> CallbackYes;
    
    public Action<object> CallbackNo;
    
    public PopupEquipConfirmViewModel(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Sets each value in parameter order, then empties and refills Equips. If equips is null, the
    /// texts, callbacks, use case and parent model are already assigned and Equips has already been
    /// emptied when equips.Count throws NullReferenceException.
    /// </summary>
    public void PassParam(string title, string centerMsg, string bottomMsg, 
                string yesText, string noText, BagOfEquipUseCase useCase, 
                ViewModel parentModel, List<EquipViewModel> equips, Action<object> callbackYes, 
                Action<object> callbackNo) {
        this.Title = title;
        this.CenterMessage = centerMsg;
        this.BottomMessage = bottomMsg;
        this.TextYes = yesText;
        this.TextNo = noText;
        CallbackYes = callbackYes;
        CallbackNo = callbackNo;
        this.UseCase = useCase;
        this.ViewModel = parentModel;
        int i_index_0;
        // The count is read once before the loop because RemoveAt shrinks Equips on every pass. If
        // the condition checked Equips.Count instead, three items would stop after two removals.
        // With the count fixed at 3, RemoveAt(0) runs three times and leaves Equips empty.
        int i_max_0 = Equips.Count;
        for ((i_index_0) = (0); (i_index_0 < i_max_0); i_index_0 = (i_index_0 + 1)) {
            this.Equips.RemoveAt(0);
        }
        // The same counter is reused for the copy. Items are added in list order and duplicates
        // are added as they are, so an empty equips list leaves Equips empty.
        i_max_0 = equips.Count;
        for (i_index_0 = (0); (i_index_0 < i_max_0); i_index_0 = (i_index_0 + 1)) {
            EquipViewModel item = equips[i_index_0];
            Equips.Add(item);
        }
    }
}
