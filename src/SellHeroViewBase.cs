/*
 * Inspector-facing base for the sell-hero screen view. Serialized fields seed a
 * SellHeroViewModel's starting values in InitializeViewModel, and Bind then subscribes the view to
 * that model's list, properties and commands. Each _Bind flag gates the bindings for its group,
 * and each OnlyWhenChanged flag is passed through to its property binding. Virtual no-op handlers
 * receive the notifications for subclasses to override. The Execute methods push new commands,
 * with the model as Sender, onto the model's command streams.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class SellHeroViewBase : HeroBoxContainerView 
{ 
        
    /// <summary>
    /// Starting values copied into the view model by InitializeViewModel. They are hidden in the
    /// Inspector but still serialized, so a scene or prefab can carry them.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public int _TotalHero;
        
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _MaxHeroBoxSlot;
        
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public decimal _TotalGold;
        
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public decimal _TotalTopaz;
        
    /// <summary>
    /// _ToggleGoldOnly and _NumSelected only seed the model; no Bind flag or change handler here is
    /// tied to them.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public bool _ToggleGoldOnly;
        
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _NumSelected;
    
    /// <summary>
    /// Parent transform for views created from SellHeroList. FormerlySerializedAs lets data saved
    /// under the listed name load into this field, as on the other such fields below.
    /// </summary>
    [HideInInspector]
    [FormerlySerializedAs("_SellHeroListparent")]
    [SerializeField]
    [UFGroup("SellHeroList")]
    protected Transform _SellHeroListParent;
    
    /// <summary>
    /// Passed as the last argument of BindToViewCollection for SellHeroList.
    /// </summary>
    [HideInInspector]
    [UFGroup("SellHeroList")]
    [SerializeField]
    [FormerlySerializedAs("_SellHeroListviewFirst")]
    protected bool _SellHeroListViewFirst;
    
    /// <summary>
    /// Forwarded to BindProperty for TotalGold; each other OnlyWhenChanged field plays the same
    /// role for its own property.
    /// </summary>
    [UFGroup("TotalGold")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_TotalGoldonlyWhenChanged")]
    protected bool _TotalGoldOnlyWhenChanged;
    
    /// <summary>
    /// Buttons are bound to their same-named command in Bind, and only while that group's _Bind
    /// flag is true.
    /// </summary>
    [UFGroup("ChangeHeroMaterialTab")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_ChangeHeroMaterialTabbutton")]
    protected Button _ChangeHeroMaterialTabButton;
    
    [FormerlySerializedAs("_ChangeHeroTabbutton")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("ChangeHeroTab")]
    protected Button _ChangeHeroTabButton;

    [UFGroup("OnReserSellList")]
    [FormerlySerializedAs("_OnReserSellListbutton")]
    [SerializeField]
    [HideInInspector]
    protected Button _OnReserSellListButton;

    [FormerlySerializedAs("_TotalHeroonlyWhenChanged")]
    [UFGroup("TotalHero")]
    [SerializeField]
    [HideInInspector]
    protected bool _TotalHeroOnlyWhenChanged;
    
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_TotalTopazonlyWhenChanged")]
    [UFGroup("TotalTopaz")]
    protected bool _TotalTopazOnlyWhenChanged;
    
    [FormerlySerializedAs("_MaxHeroBoxSlotonlyWhenChanged")]
    [SerializeField]
    [UFGroup("MaxHeroBoxSlot")]
    [HideInInspector]
    protected bool _MaxHeroBoxSlotOnlyWhenChanged;
    
    [SerializeField]
    [UFGroup("OnFilterGoldHero")]
    [HideInInspector]
    [FormerlySerializedAs("_OnFilterGoldHerobutton")]
    protected Button _OnFilterGoldHeroButton;
    
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_OnFilterRaritybutton")]
    [UFGroup("OnFilterRarity")]
    protected Button _OnFilterRarityButton;

    [UFGroup("OnSellHero")]
    [FormerlySerializedAs("_OnSellHerobutton")]
    [HideInInspector]
    [SerializeField]
    protected Button _OnSellHeroButton;
    
    /// <summary>
    /// Every _Bind flag defaults to true. Clearing one skips each binding Bind makes for that
    /// group; for a command that means both the executed handler and the button.
    /// </summary>
    [UFToggleGroup("SellHeroList")]
    [HideInInspector]
    public bool _BindSellHeroList = true;
    
    [HideInInspector]
    [UFToggleGroup("TotalGold")]
    public bool _BindTotalGold = true;
    
    [HideInInspector]
    [UFToggleGroup("ChangeHeroTab")]
    public bool _BindChangeHeroTab = true;
    
    [UFToggleGroup("ChangeHeroMaterialTab")]
    [HideInInspector]
    public bool _BindChangeHeroMaterialTab = true;
    
    [UFToggleGroup("OnReserSellList")]
    [HideInInspector]
    public bool _BindOnReserSellList = true;

    [HideInInspector]
    [UFToggleGroup("TotalHero")]
    public bool _BindTotalHero = true;
    
    [UFToggleGroup("TotalTopaz")]
    [HideInInspector]
    public bool _BindTotalTopaz = true;
    
    [HideInInspector]
    [UFToggleGroup("MaxHeroBoxSlot")]
    public bool _BindMaxHeroBoxSlot = true;
    
    [HideInInspector]
    [UFToggleGroup("OnFilterRarity")]
    public bool _BindOnFilterRarity = true;
    
    [HideInInspector]
    [UFToggleGroup("OnFilterGoldHero")]
    public bool _BindOnFilterGoldHero = true;
    
    [UFToggleGroup("OnSellHero")]
    [HideInInspector]
    public bool _BindOnSellHero = true;


    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// Names the model type this view expects; SellHero casts to the same type.
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof(SellHeroViewModel);
        }
    }

    /// <summary>
    /// Typed access to the bound model. The as cast yields null when ViewModelObject is null or of
    /// another type, and every binding in Bind and every Execute method dereferences it.
    /// </summary>
    public SellHeroViewModel SellHero
    {
        get
        {
            return this.ViewModelObject as SellHeroViewModel;
        }
    }

    /// <summary>
    /// Runs the base setup first, then writes the six serialized starting values onto the model,
    /// replacing what it held.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var vm = model as SellHeroViewModel;
        vm.TotalHero = _TotalHero;
        vm.MaxHeroBoxSlot = _MaxHeroBoxSlot;
        vm.TotalGold = _TotalGold;
        vm.TotalTopaz = _TotalTopaz;
        vm.ToggleGoldOnly = _ToggleGoldOnly;
        vm.NumSelected = _NumSelected;
    }

    /// <summary>
    /// Calls base.Bind first, then subscribes each enabled group. Commands with a button register
    /// twice, once so the matching Executed handler runs when the command fires and once so the
    /// button triggers it, and the same flag gates both.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (_BindSellHeroList)
        {
            // Each model in SellHeroList gets a view from SellHeroListCreateView, placed under
            // _SellHeroListParent. SellHeroListAdded and SellHeroListRemoved are called as views
            // come and go.
            ViewBindings.BindToViewCollection(this, SellHero.SellHeroList, SellHeroListCreateView, SellHeroListAdded, SellHeroListRemoved, _SellHeroListParent, _SellHeroListViewFirst);
        }
        if (_BindTotalGold)
        {
            ViewBindings.BindProperty(this, SellHero.TotalGoldProperty, TotalGoldChanged, _TotalGoldOnlyWhenChanged);
        }
        if (_BindChangeHeroTab)
        {
            ViewBindings.BindCommandExecuted(this, SellHero.ChangeHeroTab, ChangeHeroTabExecuted);
        }
        if (_BindChangeHeroMaterialTab)
        {
            ViewBindings.BindCommandExecuted(this, SellHero.ChangeHeroMaterialTab, ChangeHeroMaterialTabExecuted);
        }
        if (_BindChangeHeroMaterialTab)
        {
            this.BindButtonToCommand(_ChangeHeroMaterialTabButton, SellHero.ChangeHeroMaterialTab);
        }
        if (_BindChangeHeroTab)
        {
            this.BindButtonToCommand(_ChangeHeroTabButton, SellHero.ChangeHeroTab);
        }
        // OnReserSellList gets only a button binding; no executed handler is wired for it here.
        if (_BindOnReserSellList)
        {
            this.BindButtonToCommand(_OnReserSellListButton, SellHero.OnReserSellList);
        }
        if (_BindTotalHero)
        {
            ViewBindings.BindProperty(this, SellHero.TotalHeroProperty, TotalHeroChanged, _TotalHeroOnlyWhenChanged);
        }
        if (_BindTotalTopaz)
        {
            ViewBindings.BindProperty(this, SellHero.TotalTopazProperty, TotalTopazChanged, _TotalTopazOnlyWhenChanged);
        }
        if (_BindMaxHeroBoxSlot)
        {
            ViewBindings.BindProperty(this, SellHero.MaxHeroBoxSlotProperty, MaxHeroBoxSlotChanged, _MaxHeroBoxSlotOnlyWhenChanged);
        }
        if (_BindOnFilterRarity)
        {
            ViewBindings.BindCommandExecuted(this, SellHero.OnFilterRarity, OnFilterRarityExecuted);
        }
        if (_BindOnFilterGoldHero)
        {
            ViewBindings.BindCommandExecuted(this, SellHero.OnFilterGoldHero, OnFilterGoldHeroExecuted);
        }
        if (_BindOnFilterGoldHero)
        {
            this.BindButtonToCommand(_OnFilterGoldHeroButton, SellHero.OnFilterGoldHero);
        }
        if (_BindOnFilterRarity)
        {
            this.BindButtonToCommand(_OnFilterRarityButton, SellHero.OnFilterRarity);
        }
        // OnSellHero likewise gets only a button binding.
        if (_BindOnSellHero)
        {
            this.BindButtonToCommand(_OnSellHeroButton, SellHero.OnSellHero);
        }
    }

    /// <summary>
    /// Default factory for SellHeroList items: asks InstantiateView for a view of the given model.
    /// </summary>
    public virtual ViewBase SellHeroListCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Empty hooks; overriding them is how a subclass reacts to list views being added or removed.
    /// </summary>
    public virtual void SellHeroListAdded(ViewBase view)
    {
    }
    
    public virtual void SellHeroListRemoved(ViewBase view)
    {
    }
    
    /// <summary>
    /// Empty handlers that the bindings in Bind invoke with the new value or the executed command;
    /// subclasses fill them in.
    /// </summary>
    public virtual void TotalGoldChanged(decimal arg1)
    {
    }
    
    public virtual void ChangeHeroTabExecuted(ChangeHeroTabCommand command)
    {
    }
    
    public virtual void ChangeHeroMaterialTabExecuted(ChangeHeroMaterialTabCommand command)
    {
    }
    
    public virtual void TotalHeroChanged(int arg1)
    {
    }
    
    public virtual void TotalTopazChanged(decimal arg1)
    {
    }
    
    public virtual void MaxHeroBoxSlotChanged(int arg1)
    {
    }
    
    public virtual void OnFilterRarityExecuted(OnFilterRarityCommand command)
    {
    }
    
    public virtual void OnFilterGoldHeroExecuted(OnFilterGoldHeroCommand command)
    {
    }
    
    /// <summary>
    /// Each Execute method builds a new command with Sender set to the bound model and passes it to
    /// OnNext on the matching stream. Any subscriber receives it, including the Executed handlers
    /// bound above. These methods dereference SellHero, so call them only once a model is bound.
    /// </summary>
    public virtual void ExecuteChangeHeroMaterialTab()
    {
        SellHero.ChangeHeroMaterialTab.OnNext(new ChangeHeroMaterialTabCommand(){ Sender = this.SellHero });
    }
    
    public virtual void ExecuteOnReserSellList()
    {
        SellHero.OnReserSellList.OnNext(new OnReserSellListCommand(){ Sender = this.SellHero });
    }
    
    public virtual void ExecuteChangeHeroTab()
    {
        SellHero.ChangeHeroTab.OnNext(new ChangeHeroTabCommand(){ Sender = this.SellHero });
    }
    
    /// <summary>
    /// ExpandHeroBox, OnAddSellHero and OnRemoveSellHero can be executed from here but have no
    /// binding in Bind.
    /// </summary>
    public virtual void ExecuteExpandHeroBox()
    {
        SellHero.ExpandHeroBox.OnNext(new ExpandHeroBoxCommand(){ Sender = this.SellHero });
    }
    
    public virtual void ExecuteOnFilterGoldHero()
    {
        SellHero.OnFilterGoldHero.OnNext(new OnFilterGoldHeroCommand(){ Sender = this.SellHero });
    }
    
    public virtual void ExecuteOnFilterRarity()
    {
        SellHero.OnFilterRarity.OnNext(new OnFilterRarityCommand(){ Sender = this.SellHero });
    }
    
    public virtual void ExecuteOnSellHero()
    {
        SellHero.OnSellHero.OnNext(new OnSellHeroCommand(){ Sender = this.SellHero });
    }
    
    public virtual void ExecuteOnAddSellHero()
    {
        SellHero.OnAddSellHero.OnNext(new OnAddSellHeroCommand(){ Sender = this.SellHero });
    }
    
    public virtual void ExecuteOnRemoveSellHero()
    {
        SellHero.OnRemoveSellHero.OnNext(new OnRemoveSellHeroCommand(){ Sender = this.SellHero });
    }
    
    /// <summary>
    /// The overloads that take an argument also set the command's Argument, which the parameterless
    /// versions leave unset.
    /// </summary>
    public virtual void ExecuteOnFilterRarity(RarityType arg)
    {
        SellHero.OnFilterRarity.OnNext(new OnFilterRarityCommand(){ Sender = this.SellHero, Argument = arg});
    }
    
    /// <summary>
    /// Passes the chosen hero icon model along as Argument.
    /// </summary>
    public virtual void ExecuteOnAddSellHero(HeroIconViewModel arg)
    {
        SellHero.OnAddSellHero.OnNext(new OnAddSellHeroCommand(){ Sender = this.SellHero, Argument = arg});
    }

    /// <summary>
    /// Same shape as ExecuteOnAddSellHero, sent on the OnRemoveSellHero stream.
    /// </summary>
    public virtual void ExecuteOnRemoveSellHero(HeroIconViewModel arg)
    {
        SellHero.OnRemoveSellHero.OnNext(new OnRemoveSellHeroCommand()
        {
            Sender = this.SellHero, 
            Argument = arg
        });
    }

}
