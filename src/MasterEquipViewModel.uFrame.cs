/*
 * Holds the display and selection state of one equipment entry as eleven named values plus three
 * commands, and adds a subclass that only forwards its id. Bind creates every value holder and
 * every signal, and until it runs all backing fields are null. So the plain accessors, the Execute
 * methods and both Fill methods all depend on Bind having been called first. Each plain accessor,
 * such as Name, reads or writes the Value of the holder returned by its matching ...Property
 * accessor. FillCommands and FillProperties append the three signals and the eleven holders, in a
 * fixed order, after whatever the base class adds to the same list.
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


public class MasterEquipViewModelBase : ViewModel {
    
	/// <summary>
	/// Holders for each value. They are null until Bind assigns them, and a ...Property setter can
	/// later swap one out, after which the matching plain accessor reads from the new holder.
	/// </summary>
	private P<string> _StatValuesProperty;
	
	private P<bool> _IsCollectedProperty;
	
	private P<int> _SiblingIndexProperty;
	
	private P<MasterEquip> _MasterEquipProperty;
	
	private P<EquipType> _TypeProperty;
	
	private P<RarityType> _RarityProperty;
	
	private P<string> _StatNamesProperty;
	
	private P<bool> _IsSelectProperty;
	
	private P<string> _NameProperty;
	
	private P<long> _IconProperty;
	
	private P<string> _DescriptionProperty;
	
	/// <summary>
	/// Signals for the three commands. Bind assigns them through the public virtual setters rather
	/// than these fields, so a subclass overriding those setters sees each new instance.
	/// </summary>
	private Signal<DeSelectMasterEquipCommand> _DeSelectMasterEquip;
	
	private Signal<SelectMasterEquipCommand> _SelectMasterEquip;
	
	private Signal<LoadMasterEquipCommand> _LoadMasterEquip;
		
	public MasterEquipViewModelBase(string id) : 
			base(id) {
    }
    
    /// <summary>
    /// The ...Property accessors expose the holder itself, while the plain accessors further down
    /// expose its Value. Replacing a holder here does not change a list FillProperties already
    /// filled, because that list keeps the instance it was given.
    /// </summary>
    public virtual P<string> StatValuesProperty {
        get {
            return _StatValuesProperty;
        }
        set {
            _StatValuesProperty = value;
        }
    }
    
    public virtual P<bool> IsCollectedProperty {
        get {
            return _IsCollectedProperty;
        }
        set {
            _IsCollectedProperty = value;
        }
    }
    
    public virtual P<int> SiblingIndexProperty {
        get {
            return _SiblingIndexProperty;
        }
        set {
            _SiblingIndexProperty = value;
        }
    }
    
    public virtual P<MasterEquip> MasterEquipProperty {
        get {
            return _MasterEquipProperty;
        }
        set {
            _MasterEquipProperty = value;
        }
    }
    
    public virtual P<EquipType> TypeProperty {
        get {
            return _TypeProperty;
        }
        set {
            _TypeProperty = value;
        }
    }
    
    public virtual P<RarityType> RarityProperty {
        get {
            return _RarityProperty;
        }
        set {
            _RarityProperty = value;
        }
    }
    
    public virtual P<string> StatNamesProperty {
        get {
            return _StatNamesProperty;
        }
        set {
            _StatNamesProperty = value;
        }
    }
    
    public virtual P<bool> IsSelectProperty {
        get {
            return _IsSelectProperty;
        }
        set {
            _IsSelectProperty = value;
        }
    }
    
    public virtual P<string> NameProperty {
        get {
            return _NameProperty;
        }
        set {
            _NameProperty = value;
        }
    }
    
    public virtual P<long> IconProperty {
        get {
            return _IconProperty;
        }
        set {
            _IconProperty = value;
        }
    }
    
    public virtual P<string> DescriptionProperty {
        get {
            return _DescriptionProperty;
        }
        set {
            _DescriptionProperty = value;
        }
    }
    
    /// <summary>
    /// Each plain accessor goes through the virtual ...Property accessor, so a subclass that
    /// overrides StatValuesProperty changes where StatValues is stored. Before Bind, reading or
    /// writing this throws NullReferenceException.
    /// </summary>
    public virtual string StatValues {
        get {
            return StatValuesProperty.Value;
        }
        set {
            StatValuesProperty.Value = value;
        }
    }
    
    public virtual bool IsCollected {
        get {
            return IsCollectedProperty.Value;
        }
        set {
            IsCollectedProperty.Value = value;
        }
    }
    
    public virtual int SiblingIndex {
        get {
            return SiblingIndexProperty.Value;
        }
        set {
            SiblingIndexProperty.Value = value;
        }
    }
    
    public virtual MasterEquip MasterEquip {
        get {
            return MasterEquipProperty.Value;
        }
        set {
            MasterEquipProperty.Value = value;
        }
    }
    
    public virtual EquipType Type {
        get {
            return TypeProperty.Value;
        }
        set {
            TypeProperty.Value = value;
        }
    }
    
    public virtual RarityType Rarity {
        get {
            return RarityProperty.Value;
        }
        set {
            RarityProperty.Value = value;
        }
    }
    
    public virtual string StatNames {
        get {
            return StatNamesProperty.Value;
        }
        set {
            StatNamesProperty.Value = value;
        }
    }
    
    public virtual bool IsSelect {
        get {
            return IsSelectProperty.Value;
        }
        set {
            IsSelectProperty.Value = value;
        }
    }
    
    public virtual string Name {
        get {
            return NameProperty.Value;
        }
        set {
            NameProperty.Value = value;
        }
    }
    
    public virtual long Icon {
        get {
            return IconProperty.Value;
        }
        set {
            IconProperty.Value = value;
        }
    }
    
    public virtual string Description {
        get {
            return DescriptionProperty.Value;
        }
        set {
            DescriptionProperty.Value = value;
        }
    }
    
    public virtual Signal<DeSelectMasterEquipCommand> DeSelectMasterEquip {
        get {
            return _DeSelectMasterEquip;
        }
        set {
            _DeSelectMasterEquip = value;
        }
    }
    
    public virtual Signal<SelectMasterEquipCommand> SelectMasterEquip {
        get {
            return _SelectMasterEquip;
        }
        set {
            _SelectMasterEquip = value;
        }
    }
    
    public virtual Signal<LoadMasterEquipCommand> LoadMasterEquip {
        get {
            return _LoadMasterEquip;
        }
        set {
            _LoadMasterEquip = value;
        }
    }

    /// <summary>
    /// Calls the base Bind first, then creates the signals and holders. The name string given to
    /// each holder matches its plain accessor's name. Calling Bind again replaces every instance,
    /// and anything still holding an earlier one keeps that earlier instance.
    /// </summary>
    public override void Bind() {
        base.Bind();
		DeSelectMasterEquip = new Signal<DeSelectMasterEquipCommand>(this);
		SelectMasterEquip = new Signal<SelectMasterEquipCommand>(this);
		LoadMasterEquip = new Signal<LoadMasterEquipCommand>(this);
		_StatValuesProperty = new P<string>(this, "StatValues");
		_IsCollectedProperty = new P<bool>(this, "IsCollected");
		_SiblingIndexProperty = new P<int>(this, "SiblingIndex");
		_MasterEquipProperty = new P<MasterEquip>(this, "MasterEquip");
		_TypeProperty = new P<EquipType>(this, "Type");
		_RarityProperty = new P<RarityType>(this, "Rarity");
		_StatNamesProperty = new P<string>(this, "StatNames");
		_IsSelectProperty = new P<bool>(this, "IsSelect");
		_NameProperty = new P<string>(this, "Name");
		_IconProperty = new P<long>(this, "Icon");
		_DescriptionProperty = new P<string>(this, "Description");
    }
    
    /// <summary>
    /// Sends a newly created command with no fields set through the signal. The three Execute
    /// methods differ only in the signal and command type they use, and each needs Bind to have
    /// created its signal.
    /// </summary>
    public virtual void ExecuteDeSelectMasterEquip() {
        DeSelectMasterEquip.OnNext(new DeSelectMasterEquipCommand() {
                });}
    
    public virtual void ExecuteSelectMasterEquip() {
        SelectMasterEquip.OnNext(new SelectMasterEquipCommand() {
                });}
    
    public virtual void ExecuteLoadMasterEquip() {
        LoadMasterEquip.OnNext(new LoadMasterEquipCommand() {
                });}      
    
    /// <summary>
    /// Adds one entry per signal after the base entries, each with ParameterType set to
    /// typeof(void), matching the Execute methods, which take no argument. It reads the signal
    /// properties, so it must run after Bind.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("DeSelectMasterEquip", DeSelectMasterEquip) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("SelectMasterEquip", SelectMasterEquip) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("LoadMasterEquip", LoadMasterEquip) { ParameterType = typeof (void) });
    }
    
    /// <summary>
    /// Lists all eleven holders in declaration order after the base entries.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_StatValuesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsCollectedProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SiblingIndexProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_MasterEquipProperty, false, false, false, false));
        // Only the Type and Rarity entries set the third flag to true; every other entry here
        // passes four false flags.
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_RarityProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_StatNamesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsSelectProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_DescriptionProperty, false, false, false, false));
    }
}
/// <summary>
/// Adds nothing beyond passing the id to the base constructor, so all state and commands come from
/// MasterEquipViewModelBase.
/// </summary>
public class MasterEquipViewModel : MasterEquipViewModelBase {
    
    public MasterEquipViewModel(string id) : 
            base(id) {
    }
}
