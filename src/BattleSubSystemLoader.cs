/*
 * Creates the battle screen's eighteen controllers and hands each one to
 * Container.RegisterController, spreading the work over several steps of an enumerator. Each
 * controller sits behind a virtual property marked with uFrame.IOC.Inject. On first read, that
 * property's getter builds an instance through Container.CreateInstance, unless a value was
 * already stored through its setter. LoadAsync reads the properties in nine fixed pairs, so each
 * controller is created and registered in the same step. There is a yield before the first pair
 * and one after each pair. Load does nothing here, and the derived BattleSubSystemLoader only
 * forwards to it.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using System.Collections;


public class BattleSubSystemLoaderBase : SystemLoader
{
    /// <summary>
    /// Lazy accessor whose only state is the backing field. The getter returns whatever the setter
    /// last stored, or builds an instance with Container.CreateInstance while the field is null.
    /// Every controller property below has this same shape. This one is registered in the first
    /// pair of LoadAsync, together with PopupContinueBattleController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual BattleWinController BattleWinController
    {
        get
        {
            if (_BattleWinController == null)
            {
                // The as cast turns a result of any other type into null. The field then stays
                // null, so the next read calls CreateInstance again instead of caching anything.
                _BattleWinController = Container.CreateInstance(typeof(BattleWinController)) as BattleWinController;
            }
            return _BattleWinController;
        }
        // Assigning here, by injection or by hand, replaces the cached instance. Assigning null
        // makes the next get build a fresh one.
        set
        {
            _BattleWinController = value;
        }
    }
    /// <summary>
    /// Cache for the property above; null means not built or set yet.
    /// </summary>
    private BattleWinController _BattleWinController;


    /// <summary>
    /// Instances are created in the order LoadAsync reads them, not in declaration order. A value
    /// set before that read skips creation entirely.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual PopupContinueBattleController PopupContinueBattleController
    {
        get
        {
            if (_PopupContinueBattleController == null)
            {
                _PopupContinueBattleController = Container.CreateInstance(typeof(PopupContinueBattleController)) as PopupContinueBattleController;
            }
            return _PopupContinueBattleController;
        }
        set
        {
            _PopupContinueBattleController = value;
        }
    }
    private PopupContinueBattleController _PopupContinueBattleController;


    /// <summary>
    /// Second pair in LoadAsync, together with BattleResultShowUpController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual BattleEndStatusController BattleEndStatusController
    {
        get
        {
            if (_BattleEndStatusController == null)
            {
                _BattleEndStatusController = Container.CreateInstance(typeof(BattleEndStatusController)) as BattleEndStatusController;
            }
            return _BattleEndStatusController;
        }
        set
        {
            _BattleEndStatusController = value;
        }
    }
    private BattleEndStatusController _BattleEndStatusController;


    [uFrame.IOC.Inject]
    public virtual BattleResultShowUpController BattleResultShowUpController
    {
        get
        {
            if (_BattleResultShowUpController == null)
            {
                _BattleResultShowUpController = Container.CreateInstance(typeof(BattleResultShowUpController)) as BattleResultShowUpController;
            }
            return _BattleResultShowUpController;
        }
        set
        {
            _BattleResultShowUpController = value;
        }
    }
    private BattleResultShowUpController _BattleResultShowUpController;


    /// <summary>
    /// Third pair in LoadAsync, together with HelpUserStrengthenController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual EffectBattleController EffectBattleController
    {
        get
        {
            if (_EffectBattleController == null)
            {
                _EffectBattleController = Container.CreateInstance(typeof(EffectBattleController)) as EffectBattleController;
            }
            return _EffectBattleController;
        }
        set
        {
            _EffectBattleController = value;
        }
    }
    private EffectBattleController _EffectBattleController;


    [uFrame.IOC.Inject]
    public virtual HelpUserStrengthenController HelpUserStrengthenController
    {
        get
        {
            if (_HelpUserStrengthenController == null)
            {
                _HelpUserStrengthenController = Container.CreateInstance(typeof(HelpUserStrengthenController)) as HelpUserStrengthenController;
            }
            return _HelpUserStrengthenController;
        }
        set
        {
            _HelpUserStrengthenController = value;
        }
    }
    private HelpUserStrengthenController _HelpUserStrengthenController;


    /// <summary>
    /// Fourth pair in LoadAsync, together with ChestBattleController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual BuffBattleController BuffBattleController
    {
        get
        {
            if (_BuffBattleController == null)
            {
                _BuffBattleController = Container.CreateInstance(typeof(BuffBattleController)) as BuffBattleController;
            }
            return _BuffBattleController;
        }
        set
        {
            _BuffBattleController = value;
        }
    }
    private BuffBattleController _BuffBattleController;


    [uFrame.IOC.Inject]
    public virtual ChestBattleController ChestBattleController
    {
        get
        {
            if (_ChestBattleController == null)
            {
                _ChestBattleController = Container.CreateInstance(typeof(ChestBattleController)) as ChestBattleController;
            }
            return _ChestBattleController;
        }
        set
        {
            _ChestBattleController = value;
        }
    }
    private ChestBattleController _ChestBattleController;


    /// <summary>
    /// Fifth pair in LoadAsync, together with MissionRewardController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual BattleRewardController BattleRewardController
    {
        get
        {
            if (_BattleRewardController == null)
            {
                _BattleRewardController = Container.CreateInstance(typeof(BattleRewardController)) as BattleRewardController;
            }
            return _BattleRewardController;
        }
        set
        {
            _BattleRewardController = value;
        }
    }
    private BattleRewardController _BattleRewardController;


    [uFrame.IOC.Inject]
    public virtual MissionRewardController MissionRewardController
    {
        get
        {
            if (_MissionRewardController == null)
            {
                _MissionRewardController = Container.CreateInstance(typeof(MissionRewardController)) as MissionRewardController;
            }
            return _MissionRewardController;
        }
        set
        {
            _MissionRewardController = value;
        }
    }
    private MissionRewardController _MissionRewardController;


    /// <summary>
    /// Sixth pair in LoadAsync, together with PopupHeroesReviewController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual BattleLoseController BattleLoseController
    {
        get
        {
            if (_BattleLoseController == null)
            {
                _BattleLoseController = Container.CreateInstance(typeof(BattleLoseController)) as BattleLoseController;
            }
            return _BattleLoseController;
        }
        set
        {
            _BattleLoseController = value;
        }
    }
    private BattleLoseController _BattleLoseController;


    [uFrame.IOC.Inject]
    public virtual PopupHeroesReviewController PopupHeroesReviewController
    {
        get
        {
            if (_PopupHeroesReviewController == null)
            {
                _PopupHeroesReviewController = Container.CreateInstance(typeof(PopupHeroesReviewController)) as PopupHeroesReviewController;
            }
            return _PopupHeroesReviewController;
        }
        set
        {
            _PopupHeroesReviewController = value;
        }
    }
    private PopupHeroesReviewController _PopupHeroesReviewController;


    /// <summary>
    /// Seventh pair in LoadAsync, together with FriendRequestController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual BattleTypeManagerController BattleTypeManagerController
    {
        get
        {
            if (_BattleTypeManagerController == null)
            {
                _BattleTypeManagerController = Container.CreateInstance(typeof(BattleTypeManagerController)) as BattleTypeManagerController;
            }
            return _BattleTypeManagerController;
        }
        set
        {
            _BattleTypeManagerController = value;
        }
    }
    private BattleTypeManagerController _BattleTypeManagerController;


    [uFrame.IOC.Inject]
    public virtual FriendRequestController FriendRequestController
    {
        get
        {
            if (_FriendRequestController == null)
            {
                _FriendRequestController = Container.CreateInstance(typeof(FriendRequestController)) as FriendRequestController;
            }
            return _FriendRequestController;
        }
        set
        {
            _FriendRequestController = value;
        }
    }
    private FriendRequestController _FriendRequestController;


    /// <summary>
    /// Eighth pair in LoadAsync, together with BattleRewardItemController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual PopupLeaveBattleController PopupLeaveBattleController
    {
        get
        {
            if (_PopupLeaveBattleController == null)
            {
                _PopupLeaveBattleController = Container.CreateInstance(typeof(PopupLeaveBattleController)) as PopupLeaveBattleController;
            }
            return _PopupLeaveBattleController;
        }
        set
        {
            _PopupLeaveBattleController = value;
        }
    }
    private PopupLeaveBattleController _PopupLeaveBattleController;


    [uFrame.IOC.Inject]
    public virtual BattleRewardItemController BattleRewardItemController
    {
        get
        {
            if (_BattleRewardItemController == null)
            {
                _BattleRewardItemController = Container.CreateInstance(typeof(BattleRewardItemController)) as BattleRewardItemController;
            }
            return _BattleRewardItemController;
        }
        set
        {
            _BattleRewardItemController = value;
        }
    }
    private BattleRewardItemController _BattleRewardItemController;


    /// <summary>
    /// Ninth and last pair in LoadAsync, together with LoadingForBattleController.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual PopupPauseBattleController PopupPauseBattleController
    {
        get
        {
            if (_PopupPauseBattleController == null)
            {
                _PopupPauseBattleController = Container.CreateInstance(typeof(PopupPauseBattleController)) as PopupPauseBattleController;
            }
            return _PopupPauseBattleController;
        }
        set
        {
            _PopupPauseBattleController = value;
        }
    }
    private PopupPauseBattleController _PopupPauseBattleController;


    [uFrame.IOC.Inject]
    public virtual LoadingForBattleController LoadingForBattleController
    {
        get
        {
            if (_LoadingForBattleController == null)
            {
                _LoadingForBattleController = Container.CreateInstance(typeof(LoadingForBattleController)) as LoadingForBattleController;
            }
            return _LoadingForBattleController;
        }
        set
        {
            _LoadingForBattleController = value;
        }
    }
    private LoadingForBattleController _LoadingForBattleController;

    /// <summary>
    /// Does no work, so a caller that runs only Load ends with no controller registered; every
    /// registration is in LoadAsync.
    /// </summary>
    public override void Load()
    {
    }

    /// <summary>
    /// Each MoveNext runs up to the next yield. The first stops before any registration. The k-th
    /// call, for k from 2 to 10, leaves 2(k-1) controllers registered, so the tenth has all 18 and
    /// an eleventh returns false. The statement order below fixes the registration order.
    /// </summary>
    public override IEnumerator LoadAsync()
    {
        // Yields once before touching any property, so the step that starts the enumerator creates
        // no controller.
        yield return null;

        // Reading the property here builds the controller if nothing was set earlier, so its
        // creation cost lands in the same step as its registration.
        Container.RegisterController(this.BattleWinController);
        Container.RegisterController(this.PopupContinueBattleController);
        // Each yield null ends a step after two registrations, keeping every step to at most two
        // creations and registrations.
        yield return null;

        Container.RegisterController(this.BattleEndStatusController);
        Container.RegisterController(this.BattleResultShowUpController);
        yield return null;

        Container.RegisterController(this.EffectBattleController);
        Container.RegisterController(this.HelpUserStrengthenController);
        yield return null;

        Container.RegisterController(this.BuffBattleController);
        Container.RegisterController(this.ChestBattleController);
        yield return null;

        Container.RegisterController(this.BattleRewardController);
        Container.RegisterController(this.MissionRewardController);
        yield return null;

        Container.RegisterController(this.BattleLoseController);
        Container.RegisterController(this.PopupHeroesReviewController);
        yield return null;

        Container.RegisterController(this.BattleTypeManagerController);
        Container.RegisterController(this.FriendRequestController);
        yield return null;

        Container.RegisterController(this.PopupLeaveBattleController);
        Container.RegisterController(this.BattleRewardItemController);
        yield return null;

        Container.RegisterController(this.PopupPauseBattleController);
        Container.RegisterController(this.LoadingForBattleController);
        // Final yield after the last pair; the next step ends the enumerator with nothing left to
        // run.
        yield return null;
    }

}

/// <summary>
/// Concrete loader that adds no members; its Load override only reaches the empty base Load.
/// </summary>
public class BattleSubSystemLoader : BattleSubSystemLoaderBase
{
    public override void Load()
    {
        // Forwards to the base Load, which registers nothing, so registration still depends on
        // LoadAsync being run.
        base.Load();
    }
    
}
