/*
 * Base fusion view model that holds a reactive CharFusionType value, a collection of
 * HeroAnimationViewModel children and five command signals. Bind must run first, because it is the
 * only place that creates the property, the collection and the signals; before it runs they are
 * all null. Each Execute method sends a new, empty command on its signal. FillCommands and
 * FillProperties then publish those signals and properties to uFrame by name, so that views and
 * serialization can find them.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.Attributes;

public class CharFusionViewModelBase : ViewModel
{
    /// <summary>
    /// Reactive holder for the enum value. It is null until Bind creates it, and the CharFusionType
    /// accessor depends on it.
    /// </summary>
    private P<CharFusionType> _CharFusionTypeProperty;
	
	private ModelCollection<HeroAnimationViewModel> _HeroAnimations;    
	
	private Signal<LoadHeroResultCommand> _LoadHeroResult;    
	
	private Signal<LoadHerosCommand> _LoadHeros;    
	
	private Signal<ShowEffectStartCommand> _ShowEffectStart;    
	
	private Signal<ShowEffectResultCommand> _ShowEffectResult;    
	
	private Signal<ShowEffectMergeCommand> _ShowEffectMerge;
	
#region Constructors

    public CharFusionViewModelBase(string id) : 
            base(id)
    {
    }

#endregion

#region Properties
            
    /// <summary>
    /// Exposes the reactive wrapper itself, so callers can subscribe to changes rather than just
    /// read the current value.
    /// </summary>
    public virtual P<CharFusionType> CharFusionTypeProperty
    {
        get
        {
            return _CharFusionTypeProperty;
        }
        set
        {               
            _CharFusionTypeProperty = value;
        }
    }


    /// <summary>
    /// Convenience accessor that reads and writes CharFusionTypeProperty.Value. It works only after
    /// Bind has created the property; before that, the wrapper is still null.
    /// </summary>
    public virtual CharFusionType CharFusionType
    {
        get
        {
            return CharFusionTypeProperty.Value;
        }
        set
        {           
               CharFusionTypeProperty.Value = value;
        }
    }

    public virtual ModelCollection<HeroAnimationViewModel> HeroAnimations
    {
        get
        {
            return _HeroAnimations;
        }
        set
        {               
            _HeroAnimations = value;
        }
    }

    public virtual Signal<LoadHeroResultCommand> LoadHeroResult
    {
        get
        {
            return _LoadHeroResult;
        }
        set
        {               
            _LoadHeroResult = value;
        }
    }

    public virtual Signal<LoadHerosCommand> LoadHeros
    {
        get
        {
            return _LoadHeros;
        }
        set
        {               
            _LoadHeros = value;
        }
    }

    public virtual Signal<ShowEffectStartCommand> ShowEffectStart
    {
        get
        {
            return _ShowEffectStart;
        }
        set
        {               
            _ShowEffectStart = value;
        }
    }

    public virtual Signal<ShowEffectResultCommand> ShowEffectResult
    {
        get
        {
            return _ShowEffectResult;
        }
        set
        {               
            _ShowEffectResult = value;
        }
    }

    public virtual Signal<ShowEffectMergeCommand> ShowEffectMerge
    {
        get
        {
            return _ShowEffectMerge;
        }
        set
        {               
            _ShowEffectMerge = value;
        }
    }
#endregion

#region Methods

    /// <summary>
    /// base.Bind runs first. After that, each signal is given this view model as its owner, and the
    /// property and collection are given their registration names. Those names match the ones used
    /// in FillCommands and FillProperties.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        LoadHeroResult = new Signal<LoadHeroResultCommand>(this);
        LoadHeros = new Signal<LoadHerosCommand>(this);
        ShowEffectStart = new Signal<ShowEffectStartCommand>(this);
        ShowEffectResult = new Signal<ShowEffectResultCommand>(this);
        ShowEffectMerge = new Signal<ShowEffectMergeCommand>(this);
        _CharFusionTypeProperty = new P<CharFusionType>(this, "CharFusionType");
        _HeroAnimations = new ModelCollection<HeroAnimationViewModel>(this, "HeroAnimations");
    }
    
    /// <summary>
    /// Sends a new LoadHeroResultCommand to the signal's subscribers. The command carries no data
    /// beyond what ViewModelCommand provides, and the other four Execute methods work the same way
    /// on their own signals.
    /// </summary>
    public virtual void ExecuteLoadHeroResult()
    {
        
        LoadHeroResult.OnNext(new LoadHeroResultCommand()
        {
            
        });
    }
    
    public virtual void ExecuteLoadHeros()
    {
        
        LoadHeros.OnNext(new LoadHerosCommand()
        {
            
        });
    }
    
    public virtual void ExecuteShowEffectStart()
    {
        
        ShowEffectStart.OnNext(new ShowEffectStartCommand()
        {
            
        });
    }
    
    public virtual void ExecuteShowEffectResult()
    {
        
        ShowEffectResult.OnNext(new ShowEffectResultCommand()
        {
            
        });
    }
    
    public virtual void ExecuteShowEffectMerge()
    {
        
        ShowEffectMerge.OnNext(new ShowEffectMergeCommand()
        {
            
        });
    }
    
    /// <summary>
    /// Lists the five signals under fixed names with ParameterType void, which matches the
    /// parameterless Execute methods above.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadHeroResult", LoadHeroResult) { ParameterType=typeof(void) } );
        list.Add(new ViewModelCommandInfo("LoadHeros", LoadHeros) { ParameterType=typeof(void) } );
        list.Add(new ViewModelCommandInfo("ShowEffectStart", ShowEffectStart) { ParameterType=typeof(void) } );
        list.Add(new ViewModelCommandInfo("ShowEffectResult", ShowEffectResult) { ParameterType=typeof(void) } );
        list.Add(new ViewModelCommandInfo("ShowEffectMerge", ShowEffectMerge) { ParameterType=typeof(void) } );
    }

    /// <summary>
    /// The two entries use different flag patterns. The HeroAnimations collection sets the first
    /// two flags, while the enum-valued CharFusionType property sets only the third.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_CharFusionTypeProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(_HeroAnimations, true, true, false, false));
    }
#endregion
}
