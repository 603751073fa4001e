/*
 * Defines the bindable surface of the gacha animation screen: five reactive properties that each
 * hold a child animation view model, and twelve parameterless command signals. Nothing is usable
 * until Bind runs, because Bind creates every signal and property; before that the backing fields
 * are null, so the wrapper getters and Execute methods would throw. Each Execute method pushes a
 * fresh, empty command object through its signal. FillCommands and FillProperties publish the same
 * signals and properties, by name, to the framework's lists.
 */
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;
using Debug = UnityEngine.Debug;
using uFrame.MVVM.ViewModels;


public class GachaAnimationViewModelBase : ViewModel 
{
    /// <summary>
    /// Backing stores for the five child view model properties. They stay null until Bind assigns
    /// them, and FillProperties reads these fields rather than the virtual wrappers.
    /// </summary>
    private P<GachaHeroAnimViewModel> _GachaHeroProperty;
    private P<GachaNewHeroAnimViewModel> _GachaNewHeroProperty;
    private P<GachaNewMultiEquipAnimViewModel> _GachaNewMultiEquipProperty;
    private P<GachaNewMultiHeroAnimViewModel> _GachaNewMultiHeroProperty;
    private P<GachaNewEquipAnimViewModel> _GachaNewEquipProperty;
    /// <summary>
    /// Backing stores for the twelve command signals. Bind fills them through the virtual setters,
    /// so an override of a setter sees each assignment.
    /// </summary>
    private Signal<CreateEquipCommand> _CreateEquip;
    private Signal<LoadMultiHeroDoneCommand> _LoadMultiHeroDone;
    private Signal<ShowGachaNewDoneCommand> _ShowGachaNewDone;
    private Signal<LoadMultiAnimationCommand> _LoadMultiAnimation;
    private Signal<CreateMultiEquipCommand> _CreateMultiEquip;
    private Signal<CreateHeroCommand> _CreateHero;
    private Signal<CreateMultiHeroCommand> _CreateMultiHero;
    private Signal<LoadMultiEquipDoneCommand> _LoadMultiEquipDone;
    private Signal<ShowGachaNewCommand> _ShowGachaNew;
    private Signal<OpenGachaCommand> _OpenGacha;
    private Signal<SetupGachaCommand> _SetupGacha;
    private Signal<LoadGacheDoneCommand> _LoadGacheDone;

    /// <summary>
    /// Only forwards the id to the base class; it creates no properties or signals, so a freshly
    /// constructed instance still needs Bind.
    /// </summary>
    public GachaAnimationViewModelBase(string id)
        : base(id)
    {
    }
    
    /// <summary>
    /// Exposes the reactive wrapper itself, for subscribing to changes. The setter swaps the whole
    /// wrapper, and subscribers attached to the replaced wrapper stay on the old object.
    /// </summary>
    public virtual P<GachaHeroAnimViewModel> GachaHeroProperty
    {
        get
        {
            return _GachaHeroProperty;
        }
        set
        {
            _GachaHeroProperty = value;
        }
    }
    
    public virtual P<GachaNewHeroAnimViewModel> GachaNewHeroProperty
    {
        get
        {
            return _GachaNewHeroProperty;
        }
        set
        {
            _GachaNewHeroProperty = value;
        }
    }
    
    public virtual P<GachaNewMultiEquipAnimViewModel> GachaNewMultiEquipProperty
    {
        get
        {
            return _GachaNewMultiEquipProperty;
        }
        set
        {
            _GachaNewMultiEquipProperty = value;
        }
    }
    
    public virtual P<GachaNewMultiHeroAnimViewModel> GachaNewMultiHeroProperty
    {
        get
        {
            return _GachaNewMultiHeroProperty;
        }
        set
        {
            _GachaNewMultiHeroProperty = value;
        }
    }
    
    public virtual P<GachaNewEquipAnimViewModel> GachaNewEquipProperty
    {
        get
        {
            return _GachaNewEquipProperty;
        }
        set
        {
            _GachaNewEquipProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes the held view model through GachaHeroProperty.Value. It throws a
    /// NullReferenceException if used before Bind, and a write reaches the reactive property rather
    /// than a plain field.
    /// </summary>
    public virtual GachaHeroAnimViewModel GachaHero
    {
        get
        {
            return GachaHeroProperty.Value;
        }
        set
        {
            GachaHeroProperty.Value = value;
        }
    }
    
    public virtual GachaNewHeroAnimViewModel GachaNewHero
    {
        get
        {
            return GachaNewHeroProperty.Value;
        }
        set
        {
            GachaNewHeroProperty.Value = value;
        }
    }
    
    public virtual GachaNewMultiEquipAnimViewModel GachaNewMultiEquip
    {
        get
        {
            return GachaNewMultiEquipProperty.Value;
        }
        set
        {
            GachaNewMultiEquipProperty.Value = value;
        }
    }
    
    public virtual GachaNewMultiHeroAnimViewModel GachaNewMultiHero
    {
        get
        {
            return GachaNewMultiHeroProperty.Value;
        }
        set
        {
            GachaNewMultiHeroProperty.Value = value;
        }
    }
    
    public virtual GachaNewEquipAnimViewModel GachaNewEquip
    {
        get
        {
            return GachaNewEquipProperty.Value;
        }
        set
        {
            GachaNewEquipProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Signal properties return the stored signal as is. Replacing one after FillCommands has run
    /// leaves the listed command pointing at the old signal.
    /// </summary>
    public virtual Signal<CreateEquipCommand> CreateEquip
    {
        get
        {
            return _CreateEquip;
        }
        set
        {
            _CreateEquip = value;
        }
    }
    
    public virtual Signal<LoadMultiHeroDoneCommand> LoadMultiHeroDone
    {
        get
        {
            return _LoadMultiHeroDone;
        }
        set
        {
            _LoadMultiHeroDone = value;
        }
    }
    
    public virtual Signal<ShowGachaNewDoneCommand> ShowGachaNewDone
    {
        get
        {
            return _ShowGachaNewDone;
        }
        set
        {
            _ShowGachaNewDone = value;
        }
    }
    
    public virtual Signal<LoadMultiAnimationCommand> LoadMultiAnimation
    {
        get
        {
            return _LoadMultiAnimation;
        }
        set
        {
            _LoadMultiAnimation = value;
        }
    }
    
    public virtual Signal<CreateMultiEquipCommand> CreateMultiEquip
    {
        get
        {
            return _CreateMultiEquip;
        }
        set
        {
            _CreateMultiEquip = value;
        }
    }
    
    public virtual Signal<CreateHeroCommand> CreateHero
    {
        get
        {
            return _CreateHero;
        }
        set
        {
            _CreateHero = value;
        }
    }
    
    public virtual Signal<CreateMultiHeroCommand> CreateMultiHero
    {
        get
        {
            return _CreateMultiHero;
        }
        set
        {
            _CreateMultiHero = value;
        }
    }
    
    public virtual Signal<LoadMultiEquipDoneCommand> LoadMultiEquipDone
    {
        get
        {
            return _LoadMultiEquipDone;
        }
        set
        {
            _LoadMultiEquipDone = value;
        }
    }
    
    public virtual Signal<ShowGachaNewCommand> ShowGachaNew
    {
        get
        {
            return _ShowGachaNew;
        }
        set
        {
            _ShowGachaNew = value;
        }
    }
    
    public virtual Signal<OpenGachaCommand> OpenGacha
    {
        get
        {
            return _OpenGacha;
        }
        set
        {
            _OpenGacha = value;
        }
    }
    
    public virtual Signal<SetupGachaCommand> SetupGacha
    {
        get
        {
            return _SetupGacha;
        }
        set
        {
            _SetupGacha = value;
        }
    }
    
    /// <summary>
    /// LoadGacheDone keeps this spelling across the field, the property, the command type and the
    /// name string in FillCommands.
    /// </summary>
    public virtual Signal<LoadGacheDoneCommand> LoadGacheDone
    {
        get
        {
            return _LoadGacheDone;
        }
        set
        {
            _LoadGacheDone = value;
        }
    }
    
    /// <summary>
    /// Calls base.Bind first, then creates all twelve signals, each owned by this view model, and
    /// finally the five properties. Each property gets this view model as owner and a name spelled
    /// like its wrapper property. Running Bind again replaces every signal and property with new
    /// instances, so values and subscriptions on the earlier ones no longer reach this view model's
    /// members.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        CreateEquip = new Signal<CreateEquipCommand>(this);
        LoadMultiHeroDone = new Signal<LoadMultiHeroDoneCommand>(this);
        ShowGachaNewDone = new Signal<ShowGachaNewDoneCommand>(this);
        LoadMultiAnimation = new Signal<LoadMultiAnimationCommand>(this);
        CreateMultiEquip = new Signal<CreateMultiEquipCommand>(this);
        CreateHero = new Signal<CreateHeroCommand>(this);
        CreateMultiHero = new Signal<CreateMultiHeroCommand>(this);
        LoadMultiEquipDone = new Signal<LoadMultiEquipDoneCommand>(this);
        ShowGachaNew = new Signal<ShowGachaNewCommand>(this);
        OpenGacha = new Signal<OpenGachaCommand>(this);
        SetupGacha = new Signal<SetupGachaCommand>(this);
        LoadGacheDone = new Signal<LoadGacheDoneCommand>(this);
        // Properties are assigned to the backing fields directly and skip the virtual setters that
        // the signals above go through; each holds no view model until something sets its value.
        _GachaHeroProperty = new P<GachaHeroAnimViewModel>(this, "GachaHero");
        _GachaNewHeroProperty = new P<GachaNewHeroAnimViewModel>(this, "GachaNewHero");
        _GachaNewMultiEquipProperty = new P<GachaNewMultiEquipAnimViewModel>(this, "GachaNewMultiEquip");
        _GachaNewMultiHeroProperty = new P<GachaNewMultiHeroAnimViewModel>(this, "GachaNewMultiHero");
        _GachaNewEquipProperty = new P<GachaNewEquipAnimViewModel>(this, "GachaNewEquip");
    }
    
    /// <summary>
    /// Each Execute method sends one new command object with no fields set. The command carries no
    /// payload, so any data a handler needs has to come from elsewhere, such as this view model's
    /// state.
    /// </summary>
    public virtual void ExecuteCreateEquip()
    {
        CreateEquip.OnNext(new CreateEquipCommand()
        {
        });
    }
    
    public virtual void ExecuteLoadMultiHeroDone()
    {
        LoadMultiHeroDone.OnNext(new LoadMultiHeroDoneCommand()
        {
        });
    }
    
    public virtual void ExecuteShowGachaNewDone()
    {
        ShowGachaNewDone.OnNext(new ShowGachaNewDoneCommand()
        {
        });
    }
    
    public virtual void ExecuteLoadMultiAnimation()
    {
        LoadMultiAnimation.OnNext(new LoadMultiAnimationCommand()
        {
        });
    }
    
    public virtual void ExecuteCreateMultiEquip()
    {
        CreateMultiEquip.OnNext(new CreateMultiEquipCommand()
        {
        });
    }
    
    public virtual void ExecuteCreateHero()
    {
        CreateHero.OnNext(new CreateHeroCommand()
        {
        });
    }
    
    public virtual void ExecuteCreateMultiHero()
    {
        CreateMultiHero.OnNext(new CreateMultiHeroCommand()
        {
        });
    }
    
    public virtual void ExecuteLoadMultiEquipDone()
    {
        LoadMultiEquipDone.OnNext(new LoadMultiEquipDoneCommand()
        {
        });
    }
    
    public virtual void ExecuteShowGachaNew()
    {
        ShowGachaNew.OnNext(new ShowGachaNewCommand()
        {
        });
    }
    
    public virtual void ExecuteOpenGacha()
    {
        OpenGacha.OnNext(new OpenGachaCommand()
        {
        });
    }
    
    public virtual void ExecuteSetupGacha()
    {
        SetupGacha.OnNext(new SetupGachaCommand()
        {
        });
    }
    
    /// <summary>
    /// Like the other Execute methods, this throws a NullReferenceException if called before Bind,
    /// since LoadGacheDone is still null then.
    /// </summary>
    public virtual void ExecuteLoadGacheDone()
    {
        LoadGacheDone.OnNext(new LoadGacheDoneCommand()
        {
        });
    }
    
    /// <summary>
    /// Appends this class's twelve commands after whatever the base class adds, reading the signals
    /// through the virtual properties at call time; if called before Bind, each entry would carry a
    /// null signal.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // Every entry here uses typeof(void) as its parameter type, matching commands that are
        // raised with no argument.
        list.Add(new ViewModelCommandInfo("CreateEquip", CreateEquip)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("LoadMultiHeroDone", LoadMultiHeroDone)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("ShowGachaNewDone", ShowGachaNewDone)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("LoadMultiAnimation", LoadMultiAnimation)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("CreateMultiEquip", CreateMultiEquip)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("CreateHero", CreateHero)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("CreateMultiHero", CreateMultiHero)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("LoadMultiEquipDone", LoadMultiEquipDone)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("ShowGachaNew", ShowGachaNew)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("OpenGacha", OpenGacha)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("SetupGacha", SetupGacha)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("LoadGacheDone", LoadGacheDone)
        {
            ParameterType = typeof(void),
        });
    }
    
    /// <summary>
    /// Appends the five child view model properties after the base class's list, using the backing
    /// fields directly.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // The first flag is true for all five entries here, where each property holds a view
        // model, while GachaHeroAnimViewModelBase passes false for its string and bool properties;
        // the other three flags are false throughout.
        list.Add(new ViewModelPropertyInfo(_GachaHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_GachaNewHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_GachaNewMultiEquipProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_GachaNewMultiHeroProperty, true, false, false, false));
        list.Add(new ViewModelPropertyInfo(_GachaNewEquipProperty, true, false, false, false));
    }
}
