/*
 * Holds the observable state and command signals of a hero-strengthening screen's view model. Bind
 * creates every signal and every P property; before it runs the backing fields are null. The value
 * accessors and the Execute methods therefore depend on Bind having run, and the Fill methods read
 * the same fields. Each Execute method wraps its argument in a new command object and publishes it
 * on the matching signal, leaving the handling to subscribers. FillCommands and FillProperties
 * describe these same members to the framework by name and type. The empty
 * StrengthenCommonViewModel subclass is the concrete type built on this base.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Each observable value has a private P field and a virtual wrapper whose setter replaces the
/// whole container. It also has a plain accessor for the current value. Each command has a private
/// Signal field and a virtual wrapper.
/// </summary>
public class StrengthenCommonViewModelBase : ViewModel
{
    #region Members

    /// <summary>
    /// Assigned only in Bind or through the wrapper setters, so they are null on a freshly
    /// constructed instance.
    /// </summary>
    private P<HeroIconViewModel> _BaseHeroViewProperty;
    private P<HeroIconViewModel> _BaseHeroProperty;
    private P<decimal> _PriceProperty;
    private P<float> _SuccessRateProperty;
    private P<UserHero> _OldUserHeroProperty;
    private P<UserHero> _NewUserHeroProperty;
    private P<HeroBoxViewModel> _HeroBoxProperty;
    private P<MenuTabType> _CurrentTabProperty;
    /// <summary>
    /// Like the P fields, these stay null until Bind or a setter assigns them.
    /// </summary>
    private Signal<OnResetMaterialHeroCommand> _OnResetMaterialHero;
    private Signal<OnLoadBaseHeroIconCommand> _OnLoadBaseHeroIcon;
    private Signal<OnLoadMaterialHeroIconCommand> _OnLoadMaterialHeroIcon;
    private Signal<OnResetBaseHeroCommand> _OnResetBaseHero;
    private Signal<OnSetBaseHeroCommand> _OnSetBaseHero;
    private Signal<OnBaseTabCommand> _OnBaseTab;
    private Signal<OnMaterialTabCommand> _OnMaterialTab;
    private Signal<OnAddMaterialCommand> _OnAddMaterial;
    private Signal<OnRemoveMaterialCommand> _OnRemoveMaterial;
    private Signal<OnChangBoxDescriptionCommand> _OnChangBoxDescription;
    private Signal<InitModelCommand> _InitModel;

    /// <summary>
    /// These two carry a HeroAnimationViewModel rather than a HeroIconViewModel, matching their
    /// Execute methods and FillCommands entries.
    /// </summary>
    private Signal<OnLoadBaseAnimationCommand> _OnLoadBaseAnimation;
    private Signal<OnLoadMaterialAnimationCommand> _OnLoadMaterialAnimation;
    #endregion
    #region Constructors

    /// <summary>
    /// Only forwards the id. No signal or property exists yet, so Bind must run before the instance
    /// is used.
    /// </summary>
    public StrengthenCommonViewModelBase(string id) : 
        base(id)
    {
    }
    #endregion
    #region Properties

    /// <summary>
    /// Setting this swaps the container object itself. Bindings made on the old container keep
    /// watching that old object and do not follow the new one.
    /// </summary>
    public virtual P<HeroIconViewModel> BaseHeroViewProperty
    {
        get
        {
            return _BaseHeroViewProperty;
        }
        set
        {
            _BaseHeroViewProperty = value;
        }
    }
    
    public virtual P<HeroIconViewModel> BaseHeroProperty
    {
        get
        {
            return _BaseHeroProperty;
        }
        set
        {
            _BaseHeroProperty = value;
        }
    }
    
    public virtual P<decimal> PriceProperty
    {
        get
        {
            return _PriceProperty;
        }
        set
        {
            _PriceProperty = value;
        }
    }
    
    public virtual P<float> SuccessRateProperty
    {
        get
        {
            return _SuccessRateProperty;
        }
        set
        {
            _SuccessRateProperty = value;
        }
    }
    
    public virtual P<UserHero> OldUserHeroProperty
    {
        get
        {
            return _OldUserHeroProperty;
        }
        set
        {
            _OldUserHeroProperty = value;
        }
    }
    
    public virtual P<UserHero> NewUserHeroProperty
    {
        get
        {
            return _NewUserHeroProperty;
        }
        set
        {
            _NewUserHeroProperty = value;
        }
    }
    
    public virtual P<HeroBoxViewModel> HeroBoxProperty
    {
        get
        {
            return _HeroBoxProperty;
        }
        set
        {
            _HeroBoxProperty = value;
        }
    }
    
    public virtual P<MenuTabType> CurrentTabProperty
    {
        get
        {
            return _CurrentTabProperty;
        }
        set
        {
            _CurrentTabProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes through BaseHeroViewProperty.Value, so it throws NullReferenceException
    /// before Bind creates the container. A subclass overriding BaseHeroViewProperty changes what
    /// this accessor uses too.
    /// </summary>
    public virtual HeroIconViewModel BaseHeroView
    {
        get
        {
            return BaseHeroViewProperty.Value;
        }
        set
        {
            BaseHeroViewProperty.Value = value;

        }
    }
    
    /// <summary>
    /// Same pattern over a separate container. BaseHero and BaseHeroView hold independent values,
    /// and setting one leaves the other unchanged.
    /// </summary>
    public virtual HeroIconViewModel BaseHero
    {
        get
        {
            return BaseHeroProperty.Value;
        }
        set
        {
            BaseHeroProperty.Value = value;

        }
    }
    
    /// <summary>
    /// Held as decimal, so an amount such as 0.1 stays exact instead of being rounded as a float
    /// would.
    /// </summary>
    public virtual decimal Price
    {
        get
        {
            return PriceProperty.Value;
        }
        set
        {
            PriceProperty.Value = value;

        }
    }
    
    /// <summary>
    /// Nothing here checks or clamps the range of this value.
    /// </summary>
    public virtual float SuccessRate
    {
        get
        {
            return SuccessRateProperty.Value;
        }
        set
        {
            SuccessRateProperty.Value = value;

        }
    }
    
    /// <summary>
    /// OldUserHero and NewUserHero are separate containers, and this class never copies one into
    /// the other.
    /// </summary>
    public virtual UserHero OldUserHero
    {
        get
        {
            return OldUserHeroProperty.Value;
        }
        set
        {
            OldUserHeroProperty.Value = value;

        }
    }
    
    public virtual UserHero NewUserHero
    {
        get
        {
            return NewUserHeroProperty.Value;
        }
        set
        {
            NewUserHeroProperty.Value = value;

        }
    }
    
    public virtual HeroBoxViewModel HeroBox
    {
        get
        {
            return HeroBoxProperty.Value;
        }
        set
        {
            HeroBoxProperty.Value = value;

        }
    }
    
    /// <summary>
    /// The only property whose FillProperties entry sets the fourth flag to true.
    /// </summary>
    public virtual MenuTabType CurrentTab
    {
        get
        {
            return CurrentTabProperty.Value;
        }
        set
        {
            CurrentTabProperty.Value = value;

        }
    }
    
    /// <summary>
    /// The getter returns whatever Bind or the last setter stored. Replacing a signal leaves
    /// subscribers of the previous one attached to that old object.
    /// </summary>
    public virtual Signal<OnResetMaterialHeroCommand> OnResetMaterialHero
    {
        get
        {
            return _OnResetMaterialHero;
        }
        set
        {
            _OnResetMaterialHero = value;
        }
    }
    
    public virtual Signal<OnLoadBaseHeroIconCommand> OnLoadBaseHeroIcon
    {
        get
        {
            return _OnLoadBaseHeroIcon;
        }
        set
        {
            _OnLoadBaseHeroIcon = value;
        }
    }
    
    public virtual Signal<OnLoadMaterialHeroIconCommand> OnLoadMaterialHeroIcon
    {
        get
        {
            return _OnLoadMaterialHeroIcon;
        }
        set
        {
            _OnLoadMaterialHeroIcon = value;
        }
    }
    
    public virtual Signal<OnResetBaseHeroCommand> OnResetBaseHero
    {
        get
        {
            return _OnResetBaseHero;
        }
        set
        {
            _OnResetBaseHero = value;
        }
    }
    
    public virtual Signal<OnSetBaseHeroCommand> OnSetBaseHero
    {
        get
        {
            return _OnSetBaseHero;
        }
        set
        {
            _OnSetBaseHero = value;
        }
    }
    
    public virtual Signal<OnBaseTabCommand> OnBaseTab
    {
        get
        {
            return _OnBaseTab;
        }
        set
        {
            _OnBaseTab = value;
        }
    }
    
    public virtual Signal<OnMaterialTabCommand> OnMaterialTab
    {
        get
        {
            return _OnMaterialTab;
        }
        set
        {
            _OnMaterialTab = value;
        }
    }
    
    public virtual Signal<OnAddMaterialCommand> OnAddMaterial
    {
        get
        {
            return _OnAddMaterial;
        }
        set
        {
            _OnAddMaterial = value;
        }
    }
    
    public virtual Signal<OnRemoveMaterialCommand> OnRemoveMaterial
    {
        get
        {
            return _OnRemoveMaterial;
        }
        set
        {
            _OnRemoveMaterial = value;
        }
    }
    
    public virtual Signal<OnChangBoxDescriptionCommand> OnChangBoxDescription
    {
        get
        {
            return _OnChangBoxDescription;
        }
        set
        {
            _OnChangBoxDescription = value;
        }
    }
    
    public virtual Signal<InitModelCommand> InitModel
    {
        get
        {
            return _InitModel;
        }
        set
        {
            _InitModel = value;
        }
    }
    
    public virtual Signal<OnLoadBaseAnimationCommand> OnLoadBaseAnimation
    {
        get
        {
            return _OnLoadBaseAnimation;
        }
        set
        {
            _OnLoadBaseAnimation = value;
        }
    }
    
    public virtual Signal<OnLoadMaterialAnimationCommand> OnLoadMaterialAnimation
    {
        get
        {
            return _OnLoadMaterialAnimation;
        }
        set
        {
            _OnLoadMaterialAnimation = value;
        }
    }
    #endregion
    #region Public Methods

    /// <summary>
    /// After base.Bind, all thirteen signals and eight properties are created anew with this view
    /// model as owner. Calling Bind again replaces them all. Values set earlier are not copied
    /// over, and subscriptions held on the old objects no longer receive commands.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Signals are assigned through the virtual wrapper setters, so an overriding setter sees
        // them.
        this.OnResetMaterialHero = new Signal<OnResetMaterialHeroCommand>(this);
        this.OnLoadBaseHeroIcon = new Signal<OnLoadBaseHeroIconCommand>(this);
        this.OnLoadMaterialHeroIcon = new Signal<OnLoadMaterialHeroIconCommand>(this);
        this.OnResetBaseHero = new Signal<OnResetBaseHeroCommand>(this);
        this.OnSetBaseHero = new Signal<OnSetBaseHeroCommand>(this);
        this.OnBaseTab = new Signal<OnBaseTabCommand>(this);
        this.OnMaterialTab = new Signal<OnMaterialTabCommand>(this);
        this.OnAddMaterial = new Signal<OnAddMaterialCommand>(this);
        this.OnRemoveMaterial = new Signal<OnRemoveMaterialCommand>(this);
        this.OnChangBoxDescription = new Signal<OnChangBoxDescriptionCommand>(this);
        this.InitModel = new Signal<InitModelCommand>(this);
        this.OnLoadBaseAnimation = new Signal<OnLoadBaseAnimationCommand>(this);
        this.OnLoadMaterialAnimation = new Signal<OnLoadMaterialAnimationCommand>(this);
        // Properties are written straight to the backing fields, bypassing any overridden wrapper
        // setter. Each gets the name under which its accessor is known.
        _BaseHeroViewProperty = new P<HeroIconViewModel>(this, "BaseHeroView");
        _BaseHeroProperty = new P<HeroIconViewModel>(this, "BaseHero");
        _PriceProperty = new P<decimal>(this, "Price");
        _SuccessRateProperty = new P<float>(this, "SuccessRate");
        _OldUserHeroProperty = new P<UserHero>(this, "OldUserHero");
        _NewUserHeroProperty = new P<UserHero>(this, "NewUserHero");
        _HeroBoxProperty = new P<HeroBoxViewModel>(this, "HeroBox");
        _CurrentTabProperty = new P<MenuTabType>(this, "CurrentTab");
    }
    #endregion
    #region Command Handlers

    /// <summary>
    /// Builds a new command holding the argument and publishes it with OnNext. A null argument is
    /// passed on as is, and calling this before Bind throws because the signal is still null.
    /// </summary>
    public virtual void ExecuteOnResetMaterialHero(HeroIconViewModel argument)
    {
        this.OnResetMaterialHero.OnNext(new OnResetMaterialHeroCommand(){Argument = argument});
    }

    public virtual void ExecuteOnLoadBaseHeroIcon(HeroIconViewModel argument)
    {
        this.OnLoadBaseHeroIcon.OnNext(new OnLoadBaseHeroIconCommand(){Argument = argument});
    }

    public virtual void ExecuteOnLoadMaterialHeroIcon(HeroIconViewModel argument)
    {
        this.OnLoadMaterialHeroIcon.OnNext(new OnLoadMaterialHeroIconCommand(){Argument = argument});
    }

    public virtual void ExecuteOnResetBaseHero(HeroIconViewModel argument)
    {
        this.OnResetBaseHero.OnNext(new OnResetBaseHeroCommand(){Argument = argument});
    }

    public virtual void ExecuteOnSetBaseHero(HeroIconViewModel argument)
    {
        this.OnSetBaseHero.OnNext(new OnSetBaseHeroCommand(){Argument = argument});
    }

    /// <summary>
    /// The tab and InitModel commands carry no argument, so their Execute methods take none and
    /// FillCommands lists them with typeof(void).
    /// </summary>
    public virtual void ExecuteOnBaseTab()
    {
        this.OnBaseTab.OnNext(new OnBaseTabCommand());
    }

    public virtual void ExecuteOnMaterialTab()
    {
        this.OnMaterialTab.OnNext(new OnMaterialTabCommand());
    }

    public virtual void ExecuteOnAddMaterial(HeroIconViewModel argument)
    {
        this.OnAddMaterial.OnNext(new OnAddMaterialCommand(){Argument = argument});
    }

    public virtual void ExecuteOnRemoveMaterial(HeroIconViewModel argument)
    {
        this.OnRemoveMaterial.OnNext(new OnRemoveMaterialCommand(){Argument = argument});
    }

    /// <summary>
    /// The only command carrying a string, which matches its FillCommands entry of
    /// typeof(System.String).
    /// </summary>
    public virtual void ExecuteOnChangBoxDescription(System.String argument)
    {
        this.OnChangBoxDescription.OnNext(new OnChangBoxDescriptionCommand(){Argument = argument});
    }

    public virtual void ExecuteInitModel()
    {
        this.InitModel.OnNext(new InitModelCommand());
    }

    /// <summary>
    /// Both animation commands take a HeroAnimationViewModel and publish it the same way as the
    /// icon commands.
    /// </summary>
    public virtual void ExecuteOnLoadBaseAnimation(HeroAnimationViewModel argument)
    {
        this.OnLoadBaseAnimation.OnNext(new OnLoadBaseAnimationCommand(){Argument = argument});
    }

    public virtual void ExecuteOnLoadMaterialAnimation(HeroAnimationViewModel argument)
    {
        this.OnLoadMaterialAnimation.OnNext(new OnLoadMaterialAnimationCommand(){Argument = argument});
    }

    /// <summary>
    /// Lists each signal under a name equal to its property name, with the type its Execute method
    /// takes. The signal objects are read at call time, so entries built before Bind hold null. A
    /// new command needs a field, a wrapper, a line in Bind and an entry here.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnResetMaterialHero", this.OnResetMaterialHero) {ParameterType = typeof(HeroIconViewModel) });
        list.Add(new ViewModelCommandInfo("OnLoadBaseHeroIcon", this.OnLoadBaseHeroIcon) {ParameterType = typeof(HeroIconViewModel) });
        list.Add(new ViewModelCommandInfo("OnLoadMaterialHeroIcon", this.OnLoadMaterialHeroIcon) {ParameterType = typeof(HeroIconViewModel) });
        list.Add(new ViewModelCommandInfo("OnResetBaseHero", this.OnResetBaseHero) {ParameterType = typeof(HeroIconViewModel) });
        list.Add(new ViewModelCommandInfo("OnSetBaseHero", this.OnSetBaseHero) {ParameterType = typeof(HeroIconViewModel) });
        list.Add(new ViewModelCommandInfo("OnBaseTab", this.OnBaseTab) {ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OnMaterialTab", this.OnMaterialTab) {ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OnAddMaterial", this.OnAddMaterial) {ParameterType = typeof(HeroIconViewModel) });
        list.Add(new ViewModelCommandInfo("OnRemoveMaterial", this.OnRemoveMaterial) {ParameterType = typeof(HeroIconViewModel) });
        list.Add(new ViewModelCommandInfo("OnChangBoxDescription", this.OnChangBoxDescription) {ParameterType = typeof(System.String) });
        list.Add(new ViewModelCommandInfo("InitModel", this.InitModel) {ParameterType = typeof(void) });
        list.Add(new ViewModelCommandInfo("OnLoadBaseAnimation", this.OnLoadBaseAnimation) {ParameterType = typeof(HeroAnimationViewModel) });
        list.Add(new ViewModelCommandInfo("OnLoadMaterialAnimation", this.OnLoadMaterialAnimation) {ParameterType = typeof(HeroAnimationViewModel) });
    }

    /// <summary>
    /// The second flag is true only for the three view-model-typed properties: BaseHeroView,
    /// BaseHero and HeroBox. The fourth flag is true only for CurrentTab. Like FillCommands, this
    /// reads the fields directly.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_BaseHeroViewProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_BaseHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SuccessRateProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_OldUserHeroProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_NewUserHeroProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_HeroBoxProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_CurrentTabProperty, false, false, true, false));
    }
    #endregion
}

/// <summary>
/// Adds nothing to the base and only forwards the id, so all state and commands come from
/// StrengthenCommonViewModelBase.
/// </summary>
public class StrengthenCommonViewModel : StrengthenCommonViewModelBase
{
    #region Constructors

    public StrengthenCommonViewModel(string id) : 
        base(id)
    {
    }
    #endregion
}
