/*
 * Unity view that ties an equipment-bag view model to the scene. Inspector fields hold starting
 * values, and InitializeViewModel copies them into the view model. Bind then subscribes to the
 * description, several commands, the use case, the sort direction and the equipment collection,
 * and each subscription has its own _Bind toggle. The Executed, Changed and OnAdd/OnRemove
 * handlers are empty virtual hooks for a subclass to override. The Execute methods work in the
 * other direction: they publish commands onto the view model's signals with the view model as
 * Sender.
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




public class BagOfEquipViewBase : uFrame.MVVM.Views.ViewBase
{
    
    /// <summary>
    /// This is a starting value for the view model, as are the next five fields.
    /// InitializeViewModel copies them over once, so later edits to these fields don't reach the
    /// view model through this path.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Description;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public SortDirection _SortDirection;
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public EquipSelectCondition _SelectCondition;
    
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _MaxSelect;
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public BagOfEquipUseCase _UseCase;
    
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public bool _OverrideSelect;
    
    /// <summary>
    /// Bind ties this Text to DescriptionProperty when _BindDescription is on. FormerlySerializedAs
    /// keeps values saved under the old lowercase-i name loading into this field.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_Descriptioninput")]
    [HideInInspector]
    [UFGroup("Description")]
    protected Text _DescriptionInput;
    
    /// <summary>
    /// Forwarded as the third argument of the UseCase BindProperty call in Bind.
    /// </summary>
    [UFGroup("UseCase")]
    [SerializeField]
    [FormerlySerializedAs("_UseCaseonlyWhenChanged")]
    [HideInInspector]
    protected bool _UseCaseOnlyWhenChanged;
    
    [UFGroup("SortDirection")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_SortDirectiononlyWhenChanged")]
    protected bool _SortDirectionOnlyWhenChanged;
    
    /// <summary>
    /// Each _Bind toggle below gates one subscription in Bind. Turning one off leaves its handler
    /// uncalled, but the matching Execute methods still publish.
    /// </summary>
    [UFToggleGroup("Description")]
    [HideInInspector]
    public bool _BindDescription = true;
    
    [UFToggleGroup("HideAllEquipInBag")]
    [HideInInspector]
    public bool _BindHideAllEquipInBag = true;
    
    [UFToggleGroup("RunFilterCondition")]
    [HideInInspector]
    public bool _BindRunFilterCondition = true;
    
    [HideInInspector]
    [UFToggleGroup("LoadEquipBag")]
    public bool _BindLoadEquipBag = true;
    
    [UFToggleGroup("SetEquipToCompare")]
    [HideInInspector]
    public bool _BindSetEquipToCompare = true;
    
    [HideInInspector]
    [UFToggleGroup("UseCase")]
    public bool _BindUseCase = true;
    
    [HideInInspector]
    [UFToggleGroup("Equips")]
    public bool _BindEquips = true;
    
    [HideInInspector]
    [UFToggleGroup("ShowAllEquipInBag")]
    public bool _BindShowAllEquipInBag = true;
    
    [UFToggleGroup("SortDirection")]
    [HideInInspector]
    public bool _BindSortDirection = true;

    /// <summary>
    /// Returns the base identifier unchanged and serves as an override point for subclasses.
    /// </summary>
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
            return typeof(BagOfEquipViewModel);
        }
    }

    /// <summary>
    /// Gives typed access to the bound view model through a direct cast, so a view model of another
    /// type throws InvalidCastException. Every handler binding and Execute method goes through it.
    /// </summary>
    public BagOfEquipViewModel BagOfEquip
    {
        get
        {
            return ((BagOfEquipViewModel)(ViewModelObject));
        }
    }

    /// <summary>
    /// Calls base first, then copies the six inspector values onto the view model, so values set in
    /// the scene become its starting state.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        BagOfEquipViewModel concreteModel = ((BagOfEquipViewModel)(model));
        concreteModel.Description = this._Description;
        concreteModel.SortDirection = this._SortDirection;
        concreteModel.SelectCondition = this._SelectCondition;
        concreteModel.MaxSelect = this._MaxSelect;
        concreteModel.UseCase = this._UseCase;
        concreteModel.OverrideSelect = this._OverrideSelect;
    }

    /// <summary>
    /// base.Bind runs first. Then each enabled toggle adds one binding: a text binding for
    /// Description, command hooks for five commands, property hooks for UseCase and SortDirection,
    /// and add/remove hooks for Equips.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindDescription)
        {
            this.BindTextToProperty(_DescriptionInput, BagOfEquip.DescriptionProperty);
        }

        if (_BindHideAllEquipInBag)
        {
            this.BindCommandExecuted<HideAllEquipInBagCommand>(BagOfEquip.HideAllEquipInBag, HideAllEquipInBagExecuted);
        }

        if (_BindRunFilterCondition)
        {
            this.BindCommandExecuted<RunFilterConditionCommand>(BagOfEquip.RunFilterCondition, RunFilterConditionExecuted);
        }

        if (_BindLoadEquipBag)
        {
            this.BindCommandExecuted<LoadEquipBagCommand>(BagOfEquip.LoadEquipBag, LoadEquipBagExecuted);
        }

        if (_BindSetEquipToCompare)
        {
            this.BindCommandExecuted<SetEquipToCompareCommand>(BagOfEquip.SetEquipToCompare, SetEquipToCompareExecuted);
        }

        if (_BindUseCase)
        {
            this.BindProperty<BagOfEquipUseCase>(BagOfEquip.UseCaseProperty, UseCaseChanged, _UseCaseOnlyWhenChanged);
        }

        // This binding only calls EquipsOnAdd and EquipsOnRemove; it creates no child views for
        // the equipment.
        if (_BindEquips)
        {
            this.BindCollection<EquipViewModel>(BagOfEquip.Equips, EquipsOnAdd, EquipsOnRemove);
        }

        if (_BindShowAllEquipInBag)
        {
            this.BindCommandExecuted<ShowAllEquipInBagCommand>(BagOfEquip.ShowAllEquipInBag, ShowAllEquipInBagExecuted);
        }

        if (_BindSortDirection)
        {
            this.BindProperty<SortDirection>(BagOfEquip.SortDirectionProperty, SortDirectionChanged, _SortDirectionOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hook called when HideAllEquipInBag executes. The handlers from here down to
    /// SortDirectionChanged are all empty, so a subclass overrides only the ones it needs.
    /// </summary>
    public virtual void HideAllEquipInBagExecuted(HideAllEquipInBagCommand command)
    {
    }

    public virtual void RunFilterConditionExecuted(RunFilterConditionCommand command)
    {
    }

    public virtual void LoadEquipBagExecuted(LoadEquipBagCommand command)
    {
    }

    public virtual void SetEquipToCompareExecuted(SetEquipToCompareCommand command)
    {
    }

    public virtual void UseCaseChanged(BagOfEquipUseCase arg1)
    {
    }

    public virtual void EquipsOnAdd(EquipViewModel arg1)
    {
    }

    public virtual void EquipsOnRemove(EquipViewModel arg1)
    {
    }

    public virtual void ShowAllEquipInBagExecuted(ShowAllEquipInBagCommand command)
    {
    }

    public virtual void SortDirectionChanged(SortDirection arg1)
    {
    }

    /// <summary>
    /// Publishes a SetEquipToCompare command with no Argument; the overload that takes a UserEquip
    /// fills one in.
    /// </summary>
    public virtual void ExecuteSetEquipToCompare()
    {
        BagOfEquip.SetEquipToCompare.OnNext(new SetEquipToCompareCommand()
        {
            Sender = BagOfEquip
        });
    }

    public virtual void ExecuteShowAllEquipInBag()
    {
        BagOfEquip.ShowAllEquipInBag.OnNext(new ShowAllEquipInBagCommand()
        {
            Sender = BagOfEquip
        });
    }

    public virtual void ExecuteHideAllEquipInBag()
    {
        BagOfEquip.HideAllEquipInBag.OnNext(new HideAllEquipInBagCommand()
        {
            Sender = BagOfEquip
        });
    }

    public virtual void ExecuteRunFilterCondition()
    {
        BagOfEquip.RunFilterCondition.OnNext(new RunFilterConditionCommand()
        {
            Sender = BagOfEquip
        });
    }

    public virtual void ExecuteLoadEquipBag()
    {
        BagOfEquip.LoadEquipBag.OnNext(new LoadEquipBagCommand()
        {
            Sender = BagOfEquip
        });
    }

    /// <summary>
    /// This view only sends SelectEquipInBag, DeSelectEquipInBag and SelectFirstEquipInBag; Bind
    /// subscribes to none of them.
    /// </summary>
    public virtual void ExecuteSelectEquipInBag()
    {
        BagOfEquip.SelectEquipInBag.OnNext(new SelectEquipInBagCommand()
        {
            Sender = BagOfEquip
        });
    }

    public virtual void ExecuteDeSelectEquipInBag()
    {
        BagOfEquip.DeSelectEquipInBag.OnNext(new DeSelectEquipInBagCommand()
        {
            Sender = BagOfEquip
        });
    }

    public virtual void ExecuteSelectFirstEquipInBag()
    {
        BagOfEquip.SelectFirstEquipInBag.OnNext(new SelectFirstEquipInBagCommand()
        {
            Sender = BagOfEquip
        });
    }

    /// <summary>
    /// Sends the same command as the parameterless overload, with arg carried as Argument for the
    /// view model's handler to read.
    /// </summary>
    public virtual void ExecuteSetEquipToCompare(UserEquip arg)
    {
        BagOfEquip.SetEquipToCompare.OnNext(new SetEquipToCompareCommand()
        {
            Sender = BagOfEquip,
            Argument = arg
        });
    }

    /// <summary>
    /// Here Argument is a string, while the parameterless version leaves it at its default.
    /// </summary>
    public virtual void ExecuteHideAllEquipInBag(string arg)
    {
        BagOfEquip.HideAllEquipInBag.OnNext(new HideAllEquipInBagCommand()
        {
            Sender = BagOfEquip,
            Argument = arg
        });
    }

    public virtual void ExecuteSelectEquipInBag(EquipViewModel arg)
    {
        BagOfEquip.SelectEquipInBag.OnNext(new SelectEquipInBagCommand()
        {
            Sender = BagOfEquip,
            Argument = arg
        });
    }

    public virtual void ExecuteDeSelectEquipInBag(EquipViewModel arg)
    {
        BagOfEquip.DeSelectEquipInBag.OnNext(new DeSelectEquipInBagCommand()
        {
            Sender = BagOfEquip,
            Argument = arg
        });
    }
}
