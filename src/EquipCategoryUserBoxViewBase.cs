/*
 * Unity view for a category box that lists the user's equipment instead of master data.
 * InitializeViewModel copies the inspector's Master value into the view model. Bind then adds
 * several hooks, each behind its own toggle: one for Master changes, one each for the sort, filter
 * and clear commands, and add/remove callbacks for the Equips collection. Unlike the master box,
 * it spawns no child views for Equips. The Execute methods publish commands back to the view
 * model, and their typed overloads carry a sort direction, a rarity filter or the selected
 * equipment as Argument.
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




public class EquipCategoryUserBoxViewBase : uFrame.MVVM.Views.ViewBase
{
    
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public MasterEquipCategory _Master;
    
    /// <summary>
    /// Forwarded as the third argument of the Master BindProperty call.
    /// </summary>
    [UFGroup("Master")]
    [FormerlySerializedAs("_MasteronlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _MasterOnlyWhenChanged;
    
    [UFToggleGroup("Master")]
    [HideInInspector]
    public bool _BindMaster = true;
    
    [UFToggleGroup("ChangeSortUserEquip")]
    [HideInInspector]
    public bool _BindChangeSortUserEquip = true;
    
    [HideInInspector]
    [UFToggleGroup("ClearUserEquipBox")]
    public bool _BindClearUserEquipBox = true;
    
    [HideInInspector]
    [UFToggleGroup("ChangeFilterUserEquip")]
    public bool _BindChangeFilterUserEquip = true;
    
    [HideInInspector]
    [UFToggleGroup("Equips")]
    public bool _BindEquips = true;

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
            return typeof(EquipCategoryUserBoxViewModel);
        }
    }

    /// <summary>
    /// Direct cast of ViewModelObject, so any other view model type throws InvalidCastException.
    /// </summary>
    public EquipCategoryUserBoxViewModel EquipCategoryUserBox
    {
        get
        {
            return ((EquipCategoryUserBoxViewModel)(ViewModelObject));
        }
    }

    /// <summary>
    /// base runs first, and then only Master is seeded; the rest of the view model keeps whatever
    /// state it started with.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        EquipCategoryUserBoxViewModel concreteModel = ((EquipCategoryUserBoxViewModel)(model));
        concreteModel.Master = this._Master;
    }

    /// <summary>
    /// Four of the five toggles gate command or property hooks. The Equips toggle adds add/remove
    /// callbacks only.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindMaster)
        {
            this.BindProperty<MasterEquipCategory>(EquipCategoryUserBox.MasterProperty, MasterChanged, _MasterOnlyWhenChanged);
        }

        if (_BindChangeSortUserEquip)
        {
            this.BindCommandExecuted<ChangeSortUserEquipCommand>(EquipCategoryUserBox.ChangeSortUserEquip, ChangeSortUserEquipExecuted);
        }

        if (_BindClearUserEquipBox)
        {
            this.BindCommandExecuted<ClearUserEquipBoxCommand>(EquipCategoryUserBox.ClearUserEquipBox, ClearUserEquipBoxExecuted);
        }

        if (_BindChangeFilterUserEquip)
        {
            this.BindCommandExecuted<ChangeFilterUserEquipCommand>(EquipCategoryUserBox.ChangeFilterUserEquip, ChangeFilterUserEquipExecuted);
        }

        if (_BindEquips)
        {
            this.BindCollection<EquipInHeroViewModel>(EquipCategoryUserBox.Equips, EquipsOnAdd, EquipsOnRemove);
        }
    }

    /// <summary>
    /// The empty hooks below are override points. Each is reached only if its _Bind toggle was on
    /// when Bind ran.
    /// </summary>
    public virtual void MasterChanged(MasterEquipCategory arg1)
    {
    }

    public virtual void ChangeSortUserEquipExecuted(ChangeSortUserEquipCommand command)
    {
    }

    public virtual void ClearUserEquipBoxExecuted(ClearUserEquipBoxCommand command)
    {
    }

    public virtual void ChangeFilterUserEquipExecuted(ChangeFilterUserEquipCommand command)
    {
    }

    public virtual void EquipsOnAdd(EquipInHeroViewModel arg1)
    {
    }

    public virtual void EquipsOnRemove(EquipInHeroViewModel arg1)
    {
    }

    /// <summary>
    /// Bind never binds SelectUserEquipInCategory, so this view only raises it.
    /// </summary>
    public virtual void ExecuteSelectUserEquipInCategory()
    {
        EquipCategoryUserBox.SelectUserEquipInCategory.OnNext(new SelectUserEquipInCategoryCommand()
        {
            Sender = EquipCategoryUserBox
        });
    }

    public virtual void ExecuteChangeSortUserEquip()
    {
        EquipCategoryUserBox.ChangeSortUserEquip.OnNext(new ChangeSortUserEquipCommand()
        {
            Sender = EquipCategoryUserBox
        });
    }

    public virtual void ExecuteChangeFilterUserEquip()
    {
        EquipCategoryUserBox.ChangeFilterUserEquip.OnNext(new ChangeFilterUserEquipCommand()
        {
            Sender = EquipCategoryUserBox
        });
    }

    public virtual void ExecuteClearUserEquipBox()
    {
        EquipCategoryUserBox.ClearUserEquipBox.OnNext(new ClearUserEquipBoxCommand()
        {
            Sender = EquipCategoryUserBox
        });
    }

    public virtual void ExecuteSelectUserEquipInCategory(EquipInHeroViewModel arg)
    {
        EquipCategoryUserBox.SelectUserEquipInCategory.OnNext(new SelectUserEquipInCategoryCommand()
        {
            Sender = EquipCategoryUserBox,
            Argument = arg
        });
    }

    /// <summary>
    /// Argument holds the requested SortDirection.
    /// </summary>
    public virtual void ExecuteChangeSortUserEquip(SortDirection arg)
    {
        EquipCategoryUserBox.ChangeSortUserEquip.OnNext(new ChangeSortUserEquipCommand()
        {
            Sender = EquipCategoryUserBox,
            Argument = arg
        });
    }

    /// <summary>
    /// Argument holds the RarityType to filter by; the parameterless overload sends none.
    /// </summary>
    public virtual void ExecuteChangeFilterUserEquip(RarityType arg)
    {
        EquipCategoryUserBox.ChangeFilterUserEquip.OnNext(new ChangeFilterUserEquipCommand()
        {
            Sender = EquipCategoryUserBox,
            Argument = arg
        });
    }
}
