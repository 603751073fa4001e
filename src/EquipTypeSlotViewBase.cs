/*
 * Connects one equip-type slot's view model to Unity UI for uFrame MVVM. When the view model is
 * initialized, the inspector values for slot type and disabled state are copied into the
 * EquipTypeSlotViewModel. Bind then subscribes the view's virtual handlers to that view model's
 * two properties and its SelectThisEquipType command, and wires the button to that command. Each
 * binding has its own toggle. The handlers are empty here, so subclasses give them behaviour.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class EquipTypeSlotViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// Only used as a starting value: InitializeViewModel copies it into TypeEquip, and later edits
    /// to this field are not pushed to the view model.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public EquipSlotType _TypeEquip;

    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _IsDisable;
    /// <summary>
    /// Passed as the third argument to BindProperty. FormerlySerializedAs keeps values that were
    /// saved under the older lower-case field name.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("TypeEquip")]
    [HideInInspector]
    [FormerlySerializedAs("_TypeEquiponlyWhenChanged")]
    protected bool _TypeEquipOnlyWhenChanged;

    [SerializeField]
    [FormerlySerializedAs("_IsDisableonlyWhenChanged")]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("IsDisable")]
    protected bool _IsDisableOnlyWhenChanged;

    /// <summary>
    /// Wired to SelectThisEquipType in Bind, and only when _BindSelectThisEquipType is true.
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("SelectThisEquipType")]
    [SerializeField]
    [FormerlySerializedAs("_SelectThisEquipTypebutton")]
    protected Button _SelectThisEquipTypeButton;


    /// <summary>
    /// When a toggle is false, Bind skips that subscription, so the matching handler is never
    /// called through it.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("TypeEquip")]
    [HideInInspector]
    public bool _BindTypeEquip = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("IsDisable")]
    [HideInInspector]
    public bool _BindIsDisable = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("SelectThisEquipType")]
    [HideInInspector]
    public bool _BindSelectThisEquipType = true;

    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType
    {
        get
        {
            return typeof (EquipTypeSlotViewModel);
        }
    }

    /// <summary>
    /// A direct cast of ViewModelObject, so a view model of another type throws
    /// InvalidCastException here.
    /// </summary>
    public EquipTypeSlotViewModel EquipTypeSlot
    {
        get { return (EquipTypeSlotViewModel) ViewModelObject; }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        // The base runs first, then the inspector values overwrite the view model's TypeEquip and
        // IsDisable.
        base.InitializeViewModel(model);
        var casted = ((EquipTypeSlotViewModel) model);
        casted.TypeEquip = _TypeEquip;
        casted.IsDisable = _IsDisable;
    }

    public override void Bind()
    {
        // Reads EquipTypeSlot, so ViewModelObject must already be set when this runs.
        base.Bind();
        if (_BindTypeEquip)
        {
            this.BindProperty(EquipTypeSlot.TypeEquipProperty, TypeEquipChanged, this._TypeEquipOnlyWhenChanged);
        }
        if (_BindIsDisable)
        {
            this.BindProperty(EquipTypeSlot.IsDisableProperty, IsDisableChanged, this._IsDisableOnlyWhenChanged);
        }
        if (_BindSelectThisEquipType)
        {
            this.BindButtonToCommand(this._SelectThisEquipTypeButton, EquipTypeSlot.SelectThisEquipType);
        }

        // The same toggle as the button binding, so turning it off drops both the button wiring
        // and the executed handler.
        if (_BindSelectThisEquipType)
        {
            this.BindCommandExecuted(EquipTypeSlot.SelectThisEquipType, SelectThisEquipTypeExecuted);
        }
    }

    public virtual void TypeEquipChanged(EquipSlotType arg1)
    {
    }

    public virtual void IsDisableChanged(bool arg1)
    {
    }

    public virtual void SelectThisEquipTypeExecuted(SelectThisEquipTypeCommand command)
    {
    }

    /// <summary>
    /// Publishes a command with this slot's view model as Sender, the same path the bound button
    /// takes.
    /// </summary>
    public virtual void ExecuteSelectThisEquipType()
    {
        this.EquipTypeSlot.SelectThisEquipType.OnNext(new SelectThisEquipTypeCommand()
        {
            Sender = EquipTypeSlot
        });
    }
}
