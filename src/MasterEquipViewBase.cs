/*
 * Connects a MasterEquipViewModel to a Unity view for one equipment entry. After base
 * initialization, InitializeViewModel copies eleven inspector values into the model's properties
 * of the same names. Bind then wires, each under its own toggle, four string properties to UI Text
 * components, seven properties to empty Changed hooks, and the LoadMasterEquip command to
 * LoadMasterEquipExecuted. The Execute methods send select, deselect and load commands back into
 * the model with the model as sender. The model must be assigned before Bind or any Execute call,
 * because each one reads it through the MasterEquip accessor.
 */
using UnityEngine;
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM.Views;
public partial class MasterEquipViewBase : ViewBase {
    /// <summary>
    /// Starting values for the model, one per model property. InitializeViewModel copies each one
    /// into the property of the same name.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public string _StatValues;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public bool _IsCollected;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public int _SiblingIndex;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public MasterEquip _MasterEquip;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public EquipType _Type;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public RarityType _Rarity;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public string _StatNames;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public bool _IsSelect;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public string _Name;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public long _Icon;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    public string _Description;
    /// <summary>
    /// The OnlyWhenChanged flags go to BindProperty as its last argument. FormerlySerializedAs lets
    /// data saved under the attribute's name still load into these fields.
    /// </summary>
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_RarityonlyWhenChanged")]
    [UFGroup("Rarity")]
    [HideInInspector()]
    protected bool _RarityOnlyWhenChanged;
    /// <summary>
    /// Text components for the four string properties. Bind ties these properties to their Text
    /// directly instead of to a Changed hook.
    /// </summary>
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_StatNamesinput")]
    [UFGroup("StatNames")]
    [HideInInspector()]
    protected Text _StatNamesInput;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsCollectedonlyWhenChanged")]
    [UFGroup("IsCollected")]
    [HideInInspector()]
    protected bool _IsCollectedOnlyWhenChanged;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_StatValuesinput")]
    [UFGroup("StatValues")]
    [HideInInspector()]
    protected Text _StatValuesInput;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsSelectonlyWhenChanged")]
    [UFGroup("IsSelect")]
    [HideInInspector()]
    protected bool _IsSelectOnlyWhenChanged;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_MasterEquiponlyWhenChanged")]
    [UFGroup("MasterEquip")]
    [HideInInspector()]
    protected bool _MasterEquipOnlyWhenChanged;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_TypeonlyWhenChanged")]
    [UFGroup("Type")]
    [HideInInspector()]
    protected bool _TypeOnlyWhenChanged;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_SiblingIndexonlyWhenChanged")]
    [UFGroup("SiblingIndex")]
    [HideInInspector()]
    protected bool _SiblingIndexOnlyWhenChanged;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_IcononlyWhenChanged")]
    [UFGroup("Icon")]
    [HideInInspector()]
    protected bool _IconOnlyWhenChanged;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_Descriptioninput")]
    [UFGroup("Description")]
    [HideInInspector()]
    protected Text _DescriptionInput;
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_Nameinput")]
    [UFGroup("Name")]
    [HideInInspector()]
    protected Text _NameInput;
    /// <summary>
    /// Per-binding switches, all on by default. Turning one off makes Bind skip that subscription,
    /// so its hook or Text is not wired from here.
    /// </summary>
    [UFToggleGroup("Rarity")]
    [HideInInspector()]
    public bool _BindRarity = true;
    [UFToggleGroup("StatNames")]
    [HideInInspector()]
    public bool _BindStatNames = true;
    [UFToggleGroup("IsCollected")]
    [HideInInspector()]
    public bool _BindIsCollected = true;
    [UFToggleGroup("StatValues")]
    [HideInInspector()]
    public bool _BindStatValues = true;
    [UFToggleGroup("IsSelect")]
    [HideInInspector()]
    public bool _BindIsSelect = true;
    [UFToggleGroup("MasterEquip")]
    [HideInInspector()]
    public bool _BindMasterEquip = true;
    [UFToggleGroup("Type")]
    [HideInInspector()]
    public bool _BindType = true;
    [UFToggleGroup("LoadMasterEquip")]
    [HideInInspector()]
    public bool _BindLoadMasterEquip = true;
    [UFToggleGroup("SiblingIndex")]
    [HideInInspector()]
    public bool _BindSiblingIndex = true;
    [UFToggleGroup("Icon")]
    [HideInInspector()]
    public bool _BindIcon = true;
    [UFToggleGroup("Description")]
    [HideInInspector()]
    public bool _BindDescription = true;
    [UFToggleGroup("Name")]
    [HideInInspector()]
    public bool _BindName = true;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// Reports MasterEquipViewModel as the model type for this view.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(MasterEquipViewModel);
        }
    }

    /// <summary>
    /// Accessor for the bound model. It shares its name with the MasterEquip type, and the code
    /// writes this.MasterEquip so the name clearly means this property. The cast throws
    /// InvalidCastException for a model of another type.
    /// </summary>
    public MasterEquipViewModel MasterEquip {
        get {
            return ((MasterEquipViewModel)(this.ViewModelObject));
        }
    }

    /// <summary>
    /// Base initialization runs first, then every inspector value overwrites the matching model
    /// property, so the scene's settings replace whatever the model held.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        MasterEquipViewModel vModel = ((MasterEquipViewModel)(model));
        vModel.StatValues = this._StatValues;
        vModel.IsCollected = this._IsCollected;
        vModel.SiblingIndex = this._SiblingIndex;
        vModel.MasterEquip = this._MasterEquip;
        vModel.Type = this._Type;
        vModel.Rarity = this._Rarity;
        vModel.StatNames = this._StatNames;
        vModel.IsSelect = this._IsSelect;
        vModel.Name = this._Name;
        vModel.Icon = this._Icon;
        vModel.Description = this._Description;
    }

    /// <summary>
    /// Calls base.Bind first, then adds each subscription whose toggle is on. Property bindings
    /// pass their OnlyWhenChanged flag through to BindProperty untouched.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if ((this._BindRarity == true)) {
            ViewBindings.BindProperty(this, this.MasterEquip.RarityProperty, this.RarityChanged, this._RarityOnlyWhenChanged);
        }
        if ((this._BindStatNames == true)) {
            // StatNames, StatValues, Description and Name are bound to Text components, which is
            // why this class has no Changed hook for them.
            this.BindTextToProperty(this._StatNamesInput, this.MasterEquip.StatNamesProperty);
        }
        if ((this._BindIsCollected == true)) {
            ViewBindings.BindProperty(this, this.MasterEquip.IsCollectedProperty, this.IsCollectedChanged, this._IsCollectedOnlyWhenChanged);
        }
        if ((this._BindStatValues == true)) {
            this.BindTextToProperty(this._StatValuesInput, this.MasterEquip.StatValuesProperty);
        }
        if ((this._BindIsSelect == true)) {
            ViewBindings.BindProperty(this, this.MasterEquip.IsSelectProperty, this.IsSelectChanged, this._IsSelectOnlyWhenChanged);
        }
        if ((this._BindMasterEquip == true)) {
            // MasterEquipProperty is the model's property of type MasterEquip, reached through the
            // accessor that shares that name.
            ViewBindings.BindProperty(this, this.MasterEquip.MasterEquipProperty, this.MasterEquipChanged, this._MasterEquipOnlyWhenChanged);
        }
        if ((this._BindType == true)) {
            ViewBindings.BindProperty(this, this.MasterEquip.TypeProperty, this.TypeChanged, this._TypeOnlyWhenChanged);
        }
        if ((this._BindLoadMasterEquip == true)) {
            // This is the only command this view observes. The select and deselect commands are
            // only sent from here, never bound.
            this.BindCommandExecuted<LoadMasterEquipCommand>(this.MasterEquip.LoadMasterEquip, this.LoadMasterEquipExecuted);
        }
        if ((this._BindSiblingIndex == true)) {
            ViewBindings.BindProperty(this, this.MasterEquip.SiblingIndexProperty, this.SiblingIndexChanged, this._SiblingIndexOnlyWhenChanged);
        }
        if ((this._BindIcon == true)) {
            ViewBindings.BindProperty(this, this.MasterEquip.IconProperty, this.IconChanged, this._IconOnlyWhenChanged);
        }
        if ((this._BindDescription == true)) {
            this.BindTextToProperty(this._DescriptionInput, this.MasterEquip.DescriptionProperty);
        }
        if ((this._BindName == true)) {
            this.BindTextToProperty(this._NameInput, this.MasterEquip.NameProperty);
        }
    }

    /// <summary>
    /// Empty hooks called from the bindings in Bind. A subclass overrides the ones it needs; a hook
    /// whose toggle was off at Bind time is not called from here.
    /// </summary>
    public virtual void RarityChanged(RarityType arg1) {
    }

    public virtual void IsCollectedChanged(bool arg1) {
    }

    public virtual void IsSelectChanged(bool arg1) {
    }

    public virtual void MasterEquipChanged(MasterEquip arg1) {
    }

    public virtual void TypeChanged(EquipType arg1) {
    }

    public virtual void LoadMasterEquipExecuted(LoadMasterEquipCommand command) {
    }

    public virtual void SiblingIndexChanged(int arg1) {
    }

    public virtual void IconChanged(long arg1) {
    }

    /// <summary>
    /// Builds a new command with the model as Sender and pushes it with OnNext, leaving Argument
    /// unset.
    /// </summary>
    public virtual void ExecuteDeSelectMasterEquip() {
        this.MasterEquip.DeSelectMasterEquip.OnNext(new DeSelectMasterEquipCommand() {
            Sender = this.MasterEquip
        });
    }

    public virtual void ExecuteSelectMasterEquip() {
        this.MasterEquip.SelectMasterEquip.OnNext(new SelectMasterEquipCommand() {
            Sender = this.MasterEquip
        });
    }

    /// <summary>
    /// When _BindLoadMasterEquip was on at Bind time, sending this also reaches
    /// LoadMasterEquipExecuted, because that hook observes the same LoadMasterEquip stream.
    /// </summary>
    public virtual void ExecuteLoadMasterEquip() {
        this.MasterEquip.LoadMasterEquip.OnNext(new LoadMasterEquipCommand() {
            Sender = this.MasterEquip
        });
    }
}
