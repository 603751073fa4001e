/*
 * Unity view for an equipment category box filled from master data. InitializeViewModel seeds the
 * view model's Master from the inspector field. Bind hooks Master changes, the ChangeSortEquip
 * command and the Equips collection. Equips is bound twice under one toggle: once for add/remove
 * callbacks, and once to spawn a child view per item under _EquipsParent through EquipsCreateView.
 * The Execute methods publish ChangeSortEquip and SelectEquipInCategory commands with the view
 * model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Attributes;
using UniRx;
using uFrame.MVVM.Attributes;
using UnityEngine.Serialization;




public class EquipCategoryMasterBoxViewBase : uFrame.MVVM.Views.ViewBase
{
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public MasterEquipCategory _Master;
    
    [UFGroup("Master")]
    [FormerlySerializedAs("_MasteronlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _MasterOnlyWhenChanged;
    
    /// <summary>
    /// Handed to the view-collection binding as the parent Transform for the spawned equipment
    /// views.
    /// </summary>
    [SerializeField]
    [UFGroup("Equips")]
    [FormerlySerializedAs("_Equipsparent")]
    [HideInInspector]
    protected Transform _EquipsParent;
    
    /// <summary>
    /// Passed straight through as the last argument of BindToViewCollection.
    /// </summary>
    [UFGroup("Equips")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_EquipsviewFirst")]
    protected bool _EquipsViewFirst;
    
    [HideInInspector]
    [UFToggleGroup("Master")]
    public bool _BindMaster = true;
    
    [HideInInspector]
    [UFToggleGroup("Equips")]
    public bool _BindEquips = true;
    
    [UFToggleGroup("ChangeSortEquip")]
    [HideInInspector]
    public bool _BindChangeSortEquip = true;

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
            return typeof(EquipCategoryMasterBoxViewModel);
        }
    }

    /// <summary>
    /// Direct cast of the bound view model, so a view model of a different type throws
    /// InvalidCastException.
    /// </summary>
    public EquipCategoryMasterBoxViewModel EquipCategoryMasterBox
    {
        get
        {
            return ((EquipCategoryMasterBoxViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        EquipCategoryMasterBoxViewModel concreteModel = ((EquipCategoryMasterBoxViewModel)(model));
        concreteModel.Master = this._Master;
    }

    public override void Bind()
    {
        base.Bind();
        if (_BindMaster)
        {
            this.BindProperty<MasterEquipCategory>(EquipCategoryMasterBox.MasterProperty, MasterChanged, _MasterOnlyWhenChanged);
        }

        if (_BindEquips)
        {
            this.BindCollection<MasterEquipViewModel>(EquipCategoryMasterBox.Equips, EquipsOnAdd, EquipsOnRemove);
        }

        if (_BindChangeSortEquip)
        {
            this.BindCommandExecuted<ChangeSortEquipCommand>(EquipCategoryMasterBox.ChangeSortEquip, ChangeSortEquipExecuted);
        }

        // Uses the same _BindEquips toggle as the earlier binding, so switching it off removes
        // both the callbacks and the spawned child views.
        if (_BindEquips)
        {
            this.BindToViewCollection<MasterEquipViewModel>(EquipCategoryMasterBox.Equips, EquipsCreateView, EquipsAdded, EquipsRemoved, _EquipsParent, _EquipsViewFirst);
        }
    }

    public virtual void MasterChanged(MasterEquipCategory arg1)
    {
    }

    public virtual void EquipsOnAdd(MasterEquipViewModel arg1)
    {
    }

    public virtual void EquipsOnRemove(MasterEquipViewModel arg1)
    {
    }

    public virtual void ChangeSortEquipExecuted(ChangeSortEquipCommand command)
    {
    }

    /// <summary>
    /// Default factory for each item's view, built through InstantiateView. Override it to choose a
    /// different view per view model.
    /// </summary>
    public virtual ViewBase EquipsCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }

    public virtual void EquipsAdded(ViewBase view)
    {
    }

    public virtual void EquipsRemoved(ViewBase view)
    {
    }

    public virtual void ExecuteChangeSortEquip()
    {
        EquipCategoryMasterBox.ChangeSortEquip.OnNext(new ChangeSortEquipCommand()
        {
            Sender = EquipCategoryMasterBox
        });
    }

    /// <summary>
    /// Bind has no binding for SelectEquipInCategory; this view only sends it.
    /// </summary>
    public virtual void ExecuteSelectEquipInCategory()
    {
        EquipCategoryMasterBox.SelectEquipInCategory.OnNext(new SelectEquipInCategoryCommand()
        {
            Sender = EquipCategoryMasterBox
        });
    }

    /// <summary>
    /// Carries the chosen SortDirection as Argument; the parameterless overload leaves Argument
    /// unset.
    /// </summary>
    public virtual void ExecuteChangeSortEquip(SortDirection arg)
    {
        EquipCategoryMasterBox.ChangeSortEquip.OnNext(new ChangeSortEquipCommand()
        {
            Sender = EquipCategoryMasterBox,
            Argument = arg
        });
    }

    public virtual void ExecuteSelectEquipInCategory(MasterEquipViewModel arg)
    {
        EquipCategoryMasterBox.SelectEquipInCategory.OnNext(new SelectEquipInCategoryCommand()
        {
            Sender = EquipCategoryMasterBox,
            Argument = arg
        });
    }
}
