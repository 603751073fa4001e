/*
 * Connects a DungeonExchangePackViewModel, the item type of the exchange view's pack collections,
 * to a Unity object. InitializeViewModel copies seven serialized values into the model. Bind then
 * hooks six of them to overridable change methods and two strings to UI Text components. Number
 * has only a text binding and no change hook, while the Name toggle drives both a hook and a text
 * binding. ExecuteSelectThisDungeonPack sends a select command with this pack's model as sender.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class DungeonExchangePackViewBase : ViewBase {
        /// <summary>
        /// Initial model values, assigned as-is by InitializeViewModel; reference fields such as
        /// _Dungeon and _ExchangeItem pass along whatever Unity serialized for them.
        /// </summary>
        [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _Number;


    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsSelect;


    [UnityEngine.HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public string _Name;


    [UnityEngine.HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public UserDungeonExchangeItem _UserExchangeItem;


    /// <summary>
    /// A long copied into Icon and delivered to IconChanged; this class does not interpret the
    /// value.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public long _Icon;


    [UnityEngine.HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public UserDungeon _Dungeon;


    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public DungeonExchangeItem _ExchangeItem;

        /// <summary>
        /// OnlyWhenChanged flags go to the matching BindProperty calls as their last argument.
        /// FormerlySerializedAs keeps data saved under the lowercase names loading into these
        /// fields.
        /// </summary>
        [UFGroup("Name")]
    [HideInInspector]
    [UnityEngine.SerializeField]
    [FormerlySerializedAs("_NameonlyWhenChanged")]
    protected bool _NameOnlyWhenChanged;


    
    [UFGroup("UserExchangeItem")]
    [UnityEngine.SerializeField]
    [FormerlySerializedAs("_UserExchangeItemonlyWhenChanged")]
    [HideInInspector]
    protected bool _UserExchangeItemOnlyWhenChanged;


    [HideInInspector]
    [FormerlySerializedAs("_DungeononlyWhenChanged")]
    [UFGroup("Dungeon")]
    [UnityEngine.SerializeField]
    protected bool _DungeonOnlyWhenChanged;


    
    [UnityEngine.SerializeField]
    [HideInInspector]
    [UFGroup("ExchangeItem")]
    [FormerlySerializedAs("_ExchangeItemonlyWhenChanged")]
    protected bool _ExchangeItemOnlyWhenChanged;


    /// <summary>
    /// Text component that BindTextToProperty ties to NumberProperty. With _BindNumber on, this is
    /// the only binding Number gets.
    /// </summary>
    [UFGroup("Number")]
    [HideInInspector]
    [UnityEngine.SerializeField]
    [FormerlySerializedAs("_Numberinput")]
    protected Text _NumberInput;


    [HideInInspector]
    [SerializeField]
    [UFGroup("IsSelect")]
    [FormerlySerializedAs("_IsSelectonlyWhenChanged")]
    protected bool _IsSelectOnlyWhenChanged;


    [SerializeField]
    [UFGroup("Icon")]
    [HideInInspector]
    [FormerlySerializedAs("_IcononlyWhenChanged")]
    protected bool _IconOnlyWhenChanged;


    /// <summary>
    /// Text tied to NameProperty; the same _BindName toggle also enables the NameChanged hook.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_Nameinput")]
    [UnityEngine.HideInInspector]
    [UFGroup("Name")]
    protected Text _NameInput;


    /// <summary>
    /// Toggles are read once in Bind, and a false value skips that member's binding.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("Name")]
    public bool _BindName = true;


    
    [HideInInspector]
    [UFToggleGroup("UserExchangeItem")]
    public bool _BindUserExchangeItem = true;


    [HideInInspector]
    [UFToggleGroup("Dungeon")]
    public bool _BindDungeon = true;


    [HideInInspector]
    [UFToggleGroup("ExchangeItem")]
    public bool _BindExchangeItem = true;


    [HideInInspector]
    [UFToggleGroup("Number")]
    public bool _BindNumber = true;


    
    [HideInInspector]
    [UFToggleGroup("IsSelect")]
    public bool _BindIsSelect = true;


    [UFToggleGroup("Icon")]
    [UnityEngine.HideInInspector]
    public bool _BindIcon = true;

    

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(DungeonExchangePackViewModel);
        }
    }
    
    /// <summary>
    /// A hard cast of the current model: it fails for other model types and is null when none is
    /// set.
    /// </summary>
    public  DungeonExchangePackViewModel DungeonExchangePack {
        get {
            return ((DungeonExchangePackViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var concreteModel = ((DungeonExchangePackViewModel)(model));
        // Plain copies with no lookups, so each serialized field overwrites the model's value,
        // even with a default or empty one.
        concreteModel.Number = _Number;
        concreteModel.IsSelect = _IsSelect;
        concreteModel.Name = _Name;
        concreteModel.UserExchangeItem = _UserExchangeItem;
        concreteModel.Icon = _Icon;
        concreteModel.Dungeon = _Dungeon;
        concreteModel.ExchangeItem = _ExchangeItem;
    }
    
    public override void Bind() {
        base.Bind();
        // The NameChanged binding; a second binding for Name, to _NameInput, comes last under the
        // same toggle.
        if (_BindName) {
            this.BindProperty<string>(this.DungeonExchangePack.NameProperty, NameChanged, _NameOnlyWhenChanged);
        }
        if (_BindUserExchangeItem) {
            this.BindProperty<UserDungeonExchangeItem>(this.DungeonExchangePack.UserExchangeItemProperty, UserExchangeItemChanged, _UserExchangeItemOnlyWhenChanged);
        }
        if (_BindDungeon) {
            this.BindProperty<UserDungeon>(this.DungeonExchangePack.DungeonProperty, DungeonChanged, _DungeonOnlyWhenChanged);
        }
        if (_BindExchangeItem) {
            this.BindProperty<DungeonExchangeItem>(this.DungeonExchangePack.ExchangeItemProperty, ExchangeItemChanged, _ExchangeItemOnlyWhenChanged);
        }
        if (_BindNumber) {
            // Binds the Text component to Number instead of a change hook, so subclasses get no
            // NumberChanged callback.
            this.BindTextToProperty(_NumberInput, this.DungeonExchangePack.NumberProperty);
        }
        if (_BindIsSelect) {
            this.BindProperty<bool>(this.DungeonExchangePack.IsSelectProperty, IsSelectChanged, _IsSelectOnlyWhenChanged);
        }
        if (_BindIcon) {
            this.BindProperty<long>(this.DungeonExchangePack.IconProperty, IconChanged, _IconOnlyWhenChanged);
        }
        if (_BindName) {
            this.BindTextToProperty(_NameInput, this.DungeonExchangePack.NameProperty);
        }
    }
    
    public virtual void NameChanged(string arg1) {
    }
    
    public virtual void UserExchangeItemChanged(UserDungeonExchangeItem arg1) {
    }
    
    public virtual void DungeonChanged(UserDungeon arg1) {
    }
    
    public virtual void ExchangeItemChanged(DungeonExchangeItem arg1) {
    }
    
    public virtual void IsSelectChanged(bool arg1) {
    }
    
    public virtual void IconChanged(long arg1) {
    }
    
    /// <summary>
    /// Sends a new SelectThisDungeonPackCommand through OnNext with this pack's model as Sender, so
    /// handlers subscribed to SelectThisDungeonPack can tell which pack raised it.
    /// </summary>
    public virtual void ExecuteSelectThisDungeonPack() {
        this.DungeonExchangePack.SelectThisDungeonPack.OnNext(new SelectThisDungeonPackCommand() {
            Sender = this.DungeonExchangePack,
        });
    }
}
