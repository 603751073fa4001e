/*
 * Registers the strengthen subsystem's controllers with the dependency container and declares the
 * view-model commands those controllers handle. Each controller is held in a private field and
 * reached through an [Inject] property, which creates it from Container on first read unless
 * something has already assigned it. LoadAsync walks the properties in pairs, registering each
 * instance under its own type and yielding between batches, so whatever drives the enumerator
 * spreads registration over several steps. The command classes are plain ViewModelCommand
 * subtypes; those that need data expose a single Argument property backed by a field.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;
/// <summary>
/// Load does nothing here and all work happens in LoadAsync. Container must be set before that
/// runs, because every property getter reads it.
/// </summary>
public class StrengthenSubSystemLoaderBase : SystemLoader 
{
    
    /// <summary>
    /// Backing fields for the controller properties below. A null field means the controller has
    /// not been created yet or was reset to null, and the next read of its property creates a new
    /// one.
    /// </summary>
    private PopupConfirmOverLimitController _PopupConfirmOverLimitController;
    private HeroOverLimitNewController _HeroOverLimitNewController;
    private PopupConfirmExpandEquipController _PopupConfirmExpandEquipController;
    private PopupHeroExpandEquipController _PopupHeroExpandEquipController;
    private PopupConfirmFusionController _PopupConfirmFusionController;
    private PopupCheckHeroEquipController _PopupCheckHeroEquipController;
    private PopupLevelUpResultController _PopupLevelUpResultController;
    private PopupConfirmLevelUpController _PopupConfirmLevelUpController;
    private HeroRankUpNewController _HeroRankUpNewController;
    private PopupConfirmRankUpController _PopupConfirmRankUpController;
    private PopupRankUpInfoController _PopupRankUpInfoController;
    private StrengthenCommonController _StrengthenCommonController;
    private HeroExpandEquipController _HeroExpandEquipController;
    private HeroLevelUpController _HeroLevelUpController;
    private PopupStrengthenCommonController _PopupStrengthenCommonController;
    private EquipTypeSlotController _EquipTypeSlotController;
    private HeroFusionController _HeroFusionController;
    
    public StrengthenSubSystemLoaderBase()
    {
    }
    

    /// <summary>
    /// [Inject] lets the container assign this property. The getter calls Container.CreateInstance
    /// only while the field is null, so an injected or earlier-created instance is reused. Because
    /// of the as cast, if CreateInstance returns another type the field stays null and each read
    /// tries again.
    /// </summary>
    [Inject]
    public virtual PopupConfirmOverLimitController PopupConfirmOverLimitController
    {
        get
        {
            if (_PopupConfirmOverLimitController == null)
            {
                _PopupConfirmOverLimitController = Container.CreateInstance(typeof(PopupConfirmOverLimitController)) as PopupConfirmOverLimitController;

            }
            return _PopupConfirmOverLimitController;
        }
        // Assigning null here makes the next get create a fresh controller.
        set
        {
            _PopupConfirmOverLimitController = value;
        }
    }
    
    /// <summary>
    /// Follows the same lazy pattern and is registered alongside PopupConfirmOverLimitController in
    /// the first batch of LoadAsync.
    /// </summary>
    [Inject]
    public virtual HeroOverLimitNewController HeroOverLimitNewController
    {
        get
        {
            if (_HeroOverLimitNewController == null)
            {
                _HeroOverLimitNewController = Container.CreateInstance(typeof(HeroOverLimitNewController)) as HeroOverLimitNewController;

            }
            return _HeroOverLimitNewController;
        }
        set
        {
            _HeroOverLimitNewController = value;
        }
    }
    
    /// <summary>
    /// Registered in the second batch, before PopupHeroExpandEquipController.
    /// </summary>
    [Inject]
    public virtual PopupConfirmExpandEquipController PopupConfirmExpandEquipController
    {
        get
        {
            if (_PopupConfirmExpandEquipController == null)
            {
                _PopupConfirmExpandEquipController = Container.CreateInstance(typeof(PopupConfirmExpandEquipController)) as PopupConfirmExpandEquipController;

            }
            return _PopupConfirmExpandEquipController;
        }
        set
        {
            _PopupConfirmExpandEquipController = value;
        }
    }
    
    /// <summary>
    /// Returns the controller whose InitPopupModel fills the expand-equip popup; it is registered
    /// in the second batch.
    /// </summary>
    [Inject]
    public virtual PopupHeroExpandEquipController PopupHeroExpandEquipController
    {
        get
        {
            if (_PopupHeroExpandEquipController == null)
            {
                _PopupHeroExpandEquipController = Container.CreateInstance(typeof(PopupHeroExpandEquipController)) as PopupHeroExpandEquipController;

            }
            return _PopupHeroExpandEquipController;
        }
        set
        {
            _PopupHeroExpandEquipController = value;
        }
    }
    
    [Inject]
    public virtual PopupConfirmFusionController PopupConfirmFusionController
    {
        get
        {
            if (_PopupConfirmFusionController == null)
            {
                _PopupConfirmFusionController = Container.CreateInstance(typeof(PopupConfirmFusionController)) as PopupConfirmFusionController;

            }
            return _PopupConfirmFusionController;
        }
        set
        {
            _PopupConfirmFusionController = value;
        }
    }
    
    [Inject]
    public virtual PopupCheckHeroEquipController PopupCheckHeroEquipController
    {
        get
        {
            if (_PopupCheckHeroEquipController == null)
            {
                _PopupCheckHeroEquipController = Container.CreateInstance(typeof(PopupCheckHeroEquipController)) as PopupCheckHeroEquipController;

            }
            return _PopupCheckHeroEquipController;
        }
        set
        {
            _PopupCheckHeroEquipController = value;
        }
    }
    
    /// <summary>
    /// Backs the level-up result popup, which opens the HeroLevelUpViewModel screen after either
    /// answer; it is registered in the fourth batch.
    /// </summary>
    [Inject]
    public virtual PopupLevelUpResultController PopupLevelUpResultController
    {
        get
        {
            if (_PopupLevelUpResultController == null)
            {
                _PopupLevelUpResultController = Container.CreateInstance(typeof(PopupLevelUpResultController)) as PopupLevelUpResultController;

            }
            return _PopupLevelUpResultController;
        }
        set
        {
            _PopupLevelUpResultController = value;
        }
    }
    
    [Inject]
    public virtual PopupConfirmLevelUpController PopupConfirmLevelUpController
    {
        get
        {
            if (_PopupConfirmLevelUpController == null)
            {
                _PopupConfirmLevelUpController = Container.CreateInstance(typeof(PopupConfirmLevelUpController)) as PopupConfirmLevelUpController;

            }
            return _PopupConfirmLevelUpController;
        }
        set
        {
            _PopupConfirmLevelUpController = value;
        }
    }
    
    /// <summary>
    /// Registered in the fifth batch, together with PopupConfirmRankUpController.
    /// </summary>
    [Inject]
    public virtual HeroRankUpNewController HeroRankUpNewController
    {
        get
        {
            if (_HeroRankUpNewController == null)
            {
                _HeroRankUpNewController = Container.CreateInstance(typeof(HeroRankUpNewController)) as HeroRankUpNewController;

            }
            return _HeroRankUpNewController;
        }
        set
        {
            _HeroRankUpNewController = value;
        }
    }
    
    [Inject]
    public virtual PopupConfirmRankUpController PopupConfirmRankUpController
    {
        get
        {
            if (_PopupConfirmRankUpController == null)
            {
                _PopupConfirmRankUpController = Container.CreateInstance(typeof(PopupConfirmRankUpController)) as PopupConfirmRankUpController;

            }
            return _PopupConfirmRankUpController;
        }
        set
        {
            _PopupConfirmRankUpController = value;
        }
    }
    
    /// <summary>
    /// Registered in the sixth batch. Its material lists rely on InitPopupCommon having set the
    /// left and center hero views first.
    /// </summary>
    [Inject]
    public virtual PopupRankUpInfoController PopupRankUpInfoController
    {
        get
        {
            if (_PopupRankUpInfoController == null)
            {
                _PopupRankUpInfoController = Container.CreateInstance(typeof(PopupRankUpInfoController)) as PopupRankUpInfoController;

            }
            return _PopupRankUpInfoController;
        }
        set
        {
            _PopupRankUpInfoController = value;
        }
    }
    
    /// <summary>
    /// Registered next to PopupRankUpInfoController in the sixth batch; every one of its handlers
    /// only forwards to its base.
    /// </summary>
    [Inject]
    public virtual StrengthenCommonController StrengthenCommonController
    {
        get
        {
            if (_StrengthenCommonController == null)
            {
                _StrengthenCommonController = Container.CreateInstance(typeof(StrengthenCommonController)) as StrengthenCommonController;

            }
            return _StrengthenCommonController;
        }
        set
        {
            _StrengthenCommonController = value;
        }
    }
    
    [Inject]
    public virtual HeroExpandEquipController HeroExpandEquipController
    {
        get
        {
            if (_HeroExpandEquipController == null)
            {
                _HeroExpandEquipController = Container.CreateInstance(typeof(HeroExpandEquipController)) as HeroExpandEquipController;

            }
            return _HeroExpandEquipController;
        }
        set
        {
            _HeroExpandEquipController = value;
        }
    }
    
    [Inject]
    public virtual HeroLevelUpController HeroLevelUpController
    {
        get
        {
            if (_HeroLevelUpController == null)
            {
                _HeroLevelUpController = Container.CreateInstance(typeof(HeroLevelUpController)) as HeroLevelUpController;

            }
            return _HeroLevelUpController;
        }
        set
        {
            _HeroLevelUpController = value;
        }
    }
    
    /// <summary>
    /// The controller whose confirm runs and then clears the popup's one-shot callback; it is
    /// registered in the eighth batch.
    /// </summary>
    [Inject]
    public virtual PopupStrengthenCommonController PopupStrengthenCommonController
    {
        get
        {
            if (_PopupStrengthenCommonController == null)
            {
                _PopupStrengthenCommonController = Container.CreateInstance(typeof(PopupStrengthenCommonController)) as PopupStrengthenCommonController;

            }
            return _PopupStrengthenCommonController;
        }
        set
        {
            _PopupStrengthenCommonController = value;
        }
    }
    
    /// <summary>
    /// Registered with PopupStrengthenCommonController in the eighth batch.
    /// </summary>
    [Inject]
    public virtual EquipTypeSlotController EquipTypeSlotController
    {
        get
        {
            if (_EquipTypeSlotController == null)
            {
                _EquipTypeSlotController = Container.CreateInstance(typeof(EquipTypeSlotController)) as EquipTypeSlotController;

            }
            return _EquipTypeSlotController;
        }
        set
        {
            _EquipTypeSlotController = value;
        }
    }
    
    /// <summary>
    /// The last controller in LoadAsync, registered alone after the ninth yield.
    /// </summary>
    [Inject]
    public virtual HeroFusionController HeroFusionController
    {
        get
        {
            if (_HeroFusionController == null)
            {
                _HeroFusionController = Container.CreateInstance(typeof(HeroFusionController)) as HeroFusionController;

            }
            return _HeroFusionController;
        }
        set
        {
            _HeroFusionController = value;
        }
    }
    
    /// <summary>
    /// Synchronous loading is empty; registration is done only by LoadAsync.
    /// </summary>
    public override void Load()
    {
    }
    
    /// <summary>
    /// Each yield return null hands control back to whatever drives the enumerator, e.g. one frame
    /// when it runs as a Unity coroutine. Registration begins only after the first yield, so no
    /// controller is registered until the driver resumes the enumerator once.
    /// </summary>
    public override System.Collections.IEnumerator LoadAsync()
    {
		yield return null;
        // Reading the property here creates the controller if nothing assigned it.
        // RegisterController is then handed that same instance, the one the loader's field keeps.
        Container.RegisterController<PopupConfirmOverLimitController>(this.PopupConfirmOverLimitController);
        Container.RegisterController<HeroOverLimitNewController>(this.HeroOverLimitNewController);
		yield return null;
        Container.RegisterController<PopupConfirmExpandEquipController>(this.PopupConfirmExpandEquipController);
        Container.RegisterController<PopupHeroExpandEquipController>(this.PopupHeroExpandEquipController);
		yield return null;
        Container.RegisterController<PopupConfirmFusionController>(this.PopupConfirmFusionController);
        Container.RegisterController<PopupCheckHeroEquipController>(this.PopupCheckHeroEquipController);
		yield return null;
        Container.RegisterController<PopupLevelUpResultController>(this.PopupLevelUpResultController);
        Container.RegisterController<PopupConfirmLevelUpController>(this.PopupConfirmLevelUpController);
		yield return null;
        // Batches follow the field declaration order, two controllers per yield.
        Container.RegisterController<HeroRankUpNewController>(this.HeroRankUpNewController);
        Container.RegisterController<PopupConfirmRankUpController>(this.PopupConfirmRankUpController);
		yield return null;
        Container.RegisterController<PopupRankUpInfoController>(this.PopupRankUpInfoController);
        Container.RegisterController<StrengthenCommonController>(this.StrengthenCommonController);
		yield return null;
        Container.RegisterController<HeroExpandEquipController>(this.HeroExpandEquipController);
        Container.RegisterController<HeroLevelUpController>(this.HeroLevelUpController);
		yield return null;
        Container.RegisterController<PopupStrengthenCommonController>(this.PopupStrengthenCommonController);
        Container.RegisterController<EquipTypeSlotController>(this.EquipTypeSlotController);
		yield return null;
        // The final registration runs with no yield after it, so the enumerator finishes in the
        // same step.
        Container.RegisterController<HeroFusionController>(this.HeroFusionController);
    }
}
/// <summary>
/// Overrides Load only to call the empty base Load, so loading behaves exactly as in
/// StrengthenSubSystemLoaderBase.
/// </summary>
public class StrengthenSubSystemLoader : StrengthenSubSystemLoaderBase
{
    public StrengthenSubSystemLoader() : 
            base()
    {
    }
    
    public override void Load()
    {
      base.Load(); 
    }
}
/// <summary>
/// Commands without a payload, such as this one and ClosePopupCommonCommand, only name an action.
/// PopupRankUpInfoController receives these two as the arg of its InitPopupCommon and
/// ClosePopupCommon overrides.
/// </summary>
public class InitPopupCommonCommand : ViewModelCommand 
{
}

public class ClosePopupCommonCommand : ViewModelCommand 
{
}

/// <summary>
/// Carries one HeroIconViewModel in Argument. The property is a plain get/set over the field with
/// no checks, so null is stored as given.
/// </summary>
public class OnResetMaterialHeroCommand : ViewModelCommand 
{
    
    private HeroIconViewModel _Argument;
    
    public HeroIconViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

/// <summary>
/// Has the same single-Argument shape as OnResetMaterialHeroCommand.
/// </summary>
public class OnLoadBaseHeroIconCommand : ViewModelCommand 
{
    
    private HeroIconViewModel _Argument;
    
    public HeroIconViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

/// <summary>
/// Has the same single HeroIconViewModel Argument as the commands above.
/// </summary>
public class OnLoadMaterialHeroIconCommand : ViewModelCommand 
{
    
    private HeroIconViewModel _Argument;
    
    public HeroIconViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

public class OnResetBaseHeroCommand : ViewModelCommand 
{
    
    private HeroIconViewModel _Argument;
    
    public HeroIconViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

public class OnSetBaseHeroCommand : ViewModelCommand 
{
    
    private HeroIconViewModel _Argument;
    
    public HeroIconViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

/// <summary>
/// OnBaseTabCommand and OnMaterialTabCommand carry no data; the matching StrengthenCommonController
/// handlers take only the view model.
/// </summary>
public class OnBaseTabCommand : ViewModelCommand 
{
}

public class OnMaterialTabCommand : ViewModelCommand 
{
}

/// <summary>
/// OnAddMaterialCommand and OnRemoveMaterialCommand each carry the HeroIconViewModel that matches
/// the arg of StrengthenCommonController's OnAddMaterial and OnRemoveMaterial.
/// </summary>
public class OnAddMaterialCommand : ViewModelCommand 
{
    
    private HeroIconViewModel _Argument;
    
    public HeroIconViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

public class OnRemoveMaterialCommand : ViewModelCommand 
{
    
    private HeroIconViewModel _Argument;
    
    public HeroIconViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

/// <summary>
/// The only command here whose Argument is a string rather than a view model.
/// </summary>
public class OnChangBoxDescriptionCommand : ViewModelCommand 
{
    
    private System.String _Argument;
    
    public System.String Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

/// <summary>
/// Has no payload; StrengthenCommonController.InitModel takes only the view model.
/// </summary>
public class InitModelCommand : ViewModelCommand 
{
}

/// <summary>
/// Carries a HeroAnimationViewModel instead of an icon view model.
/// </summary>
public class OnLoadBaseAnimationCommand : ViewModelCommand 
{
    
    private HeroAnimationViewModel _Argument;
    
    public HeroAnimationViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

/// <summary>
/// Has the same HeroAnimationViewModel payload as OnLoadBaseAnimationCommand.
/// </summary>
public class OnLoadMaterialAnimationCommand : ViewModelCommand 
{
    
    private HeroAnimationViewModel _Argument;
    
    public HeroAnimationViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

/// <summary>
/// The rank 2 and rank 1 requests carry no data. PopupRankUpInfoController reads the heroes from
/// the view model's CenterHeroView and LeftHeroView instead.
/// </summary>
public class OnShowMaterialRequestRank2Command : ViewModelCommand 
{
}

public class OnShowMaterialRequestRank1Command : ViewModelCommand 
{
}

/// <summary>
/// Has no Argument of its own.
/// </summary>
public class OnHeroExpandEquipCommand : ViewModelCommand 
{
}
