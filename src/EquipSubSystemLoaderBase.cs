/*
 * Supplies one controller for each equipment-related type and registers them all with the
 * container over several steps. A controller property returns the instance given through its
 * setter, which the [Inject] attribute marks for container injection. If nothing was given, the
 * first read asks the inherited Container to create one and caches it in the backing field. Load
 * does nothing, so registration happens only in LoadAsync, which reads every property once in
 * declaration order. Reading a property there is therefore also what creates any controller not
 * supplied earlier.
 */
using uFrame.Kernel;
using System.Collections;
using uFrame.IOC;
using uFrame.MVVM;

public class EquipSubSystemLoaderBase : SystemLoader {
    #region EquipLevelUpResultController

    /// <summary>
    /// Cache for the getter below. It is null until the setter runs or the first read creates an
    /// instance, and after that every read returns this same object.
    /// </summary>
    private EquipLevelUpResultController _EquipLevelUpResultController;
    /// <summary>
    /// When the container fills this property, it does so through the setter, and the lazy getter
    /// then finds the field set and creates nothing.
    /// </summary>
    [Inject]
    public virtual EquipLevelUpResultController EquipLevelUpResultController
    {
        get
        {
            if (_EquipLevelUpResultController == null)
            {
                // If CreateInstance hands back an object that is not of this type, the as cast
                // yields null. The field then stays null, and the next read tries to create one
                // again.
                _EquipLevelUpResultController = Container.CreateInstance(typeof(EquipLevelUpResultController)) as EquipLevelUpResultController;
            }
            return _EquipLevelUpResultController;
        }
        set
        {
            _EquipLevelUpResultController = value;
        }
    }
    #endregion
    #region Z510Controller

    /// <summary>
    /// Filled on the second step of LoadAsync at the latest, when the registration call reads it
    /// alongside EquipLevelUpResultController.
    /// </summary>
    private Z510Controller _Z510Controller;
    [Inject]
    public virtual Z510Controller Z510Controller
    {
        get
        {
            if (_Z510Controller == null)
            {
                _Z510Controller = Container.CreateInstance(typeof(Z510Controller)) as Z510Controller;
            }
            return _Z510Controller;
        }
        set
        {
            _Z510Controller = value;
        }
    }
    #endregion
    #region EquipChooseTicketInListController

    /// <summary>
    /// Writing null through the setter drops the cached controller, so the next read builds a new
    /// instance instead of returning the old one.
    /// </summary>
    private EquipChooseTicketInListController _EquipChooseTicketInListController;
    [Inject]
    public virtual EquipChooseTicketInListController EquipChooseTicketInListController
    {
        get
        {
            if (_EquipChooseTicketInListController == null)
            {
                _EquipChooseTicketInListController = Container.CreateInstance(typeof(EquipChooseTicketInListController)) as EquipChooseTicketInListController;
            }
            return _EquipChooseTicketInListController;
        }
        set
        {
            _EquipChooseTicketInListController = value;
        }
    }
    #endregion
    #region PopupEquipConfirmController

    /// <summary>
    /// Registered on the third step of LoadAsync, after EquipChooseTicketInListController. Any
    /// earlier read from elsewhere creates and caches it sooner.
    /// </summary>
    private PopupEquipConfirmController _PopupEquipConfirmController;
    [Inject]
    public virtual PopupEquipConfirmController PopupEquipConfirmController
    {
        get
        {
            if (_PopupEquipConfirmController == null)
            {
                _PopupEquipConfirmController = Container.CreateInstance(typeof(PopupEquipConfirmController)) as PopupEquipConfirmController;
            }
            return _PopupEquipConfirmController;
        }
        set
        {
            _PopupEquipConfirmController = value;
        }
    }
    #endregion
    #region EquipLevelUpController

    /// <summary>
    /// Two reads made before anything is set share one instance: the first read stores what it
    /// creates, and the null check stops the second from creating again.
    /// </summary>
    private EquipLevelUpController _EquipLevelUpController;
    [Inject]
    public virtual EquipLevelUpController EquipLevelUpController
    {
        get
        {
            if (_EquipLevelUpController == null)
            {
                _EquipLevelUpController = Container.CreateInstance(typeof(EquipLevelUpController)) as EquipLevelUpController;
            }
            return _EquipLevelUpController;
        }
        set
        {
            _EquipLevelUpController = value;
        }
    }
    #endregion
    #region MasterEquipMiniController

    /// <summary>
    /// Paired with EquipLevelUpController on the fourth step of LoadAsync.
    /// </summary>
    private MasterEquipMiniController _MasterEquipMiniController;
    [Inject]
    public virtual MasterEquipMiniController MasterEquipMiniController
    {
        get
        {
            if (_MasterEquipMiniController == null)
            {
                _MasterEquipMiniController = Container.CreateInstance(typeof(MasterEquipMiniController)) as MasterEquipMiniController;
            }
            return _MasterEquipMiniController;
        }
        set
        {
            _MasterEquipMiniController = value;
        }
    }
    #endregion
    #region EquipInHeroController

    /// <summary>
    /// The setter replaces the cached object without any check. A value set here before the fifth
    /// step of LoadAsync is the one that step registers.
    /// </summary>
    private EquipInHeroController _EquipInHeroController;
    [Inject]
    public virtual EquipInHeroController EquipInHeroController
    {
        get
        {
            if (_EquipInHeroController == null)
            {
                _EquipInHeroController = Container.CreateInstance(typeof(EquipInHeroController)) as EquipInHeroController;
            }
            return _EquipInHeroController;
        }
        set
        {
            _EquipInHeroController = value;
        }
    }
    #endregion
    #region EquipSellController

    /// <summary>
    /// Registered on the fifth step of LoadAsync, right after EquipInHeroController.
    /// </summary>
    private EquipSellController _EquipSellController;
    [Inject]
    public virtual EquipSellController EquipSellController
    {
        get
        {
            if (_EquipSellController == null)
            {
                _EquipSellController = Container.CreateInstance(typeof(EquipSellController)) as EquipSellController;
            }
            return _EquipSellController;
        }
        set
        {
            _EquipSellController = value;
        }
    }
    #endregion
    #region EquipCollectionController

    /// <summary>
    /// The getter touches Container only while the field is null, so a controller supplied in
    /// advance is never created a second time.
    /// </summary>
    private EquipCollectionController _EquipCollectionController;
    [Inject]
    public virtual EquipCollectionController EquipCollectionController
    {
        get
        {
            if (_EquipCollectionController == null)
            {
                _EquipCollectionController = Container.CreateInstance(typeof(EquipCollectionController)) as EquipCollectionController;
            }
            return _EquipCollectionController;
        }
        set
        {
            _EquipCollectionController = value;
        }
    }
    #endregion
    #region HeroEquipsController

    /// <summary>
    /// Registered on the sixth step together with EquipCollectionController.
    /// </summary>
    private HeroEquipsController _HeroEquipsController;
    [Inject]
    public virtual HeroEquipsController HeroEquipsController
    {
        get
        {
            if (_HeroEquipsController == null)
            {
                _HeroEquipsController = Container.CreateInstance(typeof(HeroEquipsController)) as HeroEquipsController;
            }
            return _HeroEquipsController;
        }
        set
        {
            _HeroEquipsController = value;
        }
    }
    #endregion
    #region EquipListController

    /// <summary>
    /// The property is virtual and LoadAsync registers through the property rather than the field.
    /// A subclass that overrides it therefore changes which object gets registered.
    /// </summary>
    private EquipListController _EquipListController;
    [Inject]
    public virtual EquipListController EquipListController
    {
        get
        {
            if (_EquipListController == null)
            {
                _EquipListController = Container.CreateInstance(typeof(EquipListController)) as EquipListController;
            }
            return _EquipListController;
        }
        set
        {
            _EquipListController = value;
        }
    }
    #endregion
    #region EquipChooseTicketListController

    /// <summary>
    /// Registered on the seventh step together with EquipListController.
    /// </summary>
    private EquipChooseTicketListController _EquipChooseTicketListController;
    [Inject]
    public virtual EquipChooseTicketListController EquipChooseTicketListController
    {
        get
        {
            if (_EquipChooseTicketListController == null)
            {
                _EquipChooseTicketListController = Container.CreateInstance(typeof(EquipChooseTicketListController)) as EquipChooseTicketListController;
            }
            return _EquipChooseTicketListController;
        }
        set
        {
            _EquipChooseTicketListController = value;
        }
    }
    #endregion
    #region EquipCategoryUserBoxController

    /// <summary>
    /// Eighth step of LoadAsync, paired with EquippedHeroController.
    /// </summary>
    private EquipCategoryUserBoxController _EquipCategoryUserBoxController;
    [Inject]
    public virtual EquipCategoryUserBoxController EquipCategoryUserBoxController
    {
        get
        {
            if (_EquipCategoryUserBoxController == null)
            {
                _EquipCategoryUserBoxController = Container.CreateInstance(typeof(EquipCategoryUserBoxController)) as EquipCategoryUserBoxController;
            }
            return _EquipCategoryUserBoxController;
        }
        set
        {
            _EquipCategoryUserBoxController = value;
        }
    }
    #endregion
    #region EquippedHeroController

    /// <summary>
    /// Also registered on the eighth step, and a read from elsewhere before then creates it
    /// earlier.
    /// </summary>
    private EquippedHeroController _EquippedHeroController;
    [Inject]
    public virtual EquippedHeroController EquippedHeroController
    {
        get
        {
            if (_EquippedHeroController == null)
            {
                _EquippedHeroController = Container.CreateInstance(typeof(EquippedHeroController)) as EquippedHeroController;
            }
            return _EquippedHeroController;
        }
        set
        {
            _EquippedHeroController = value;
        }
    }
    #endregion
    #region PopupConfirmItemsController

    /// <summary>
    /// Ninth step, together with EquipRankUpController.
    /// </summary>
    private PopupConfirmItemsController _PopupConfirmItemsController;
    [Inject]
    public virtual PopupConfirmItemsController PopupConfirmItemsController
    {
        get
        {
            if (_PopupConfirmItemsController == null)
            {
                _PopupConfirmItemsController = Container.CreateInstance(typeof(PopupConfirmItemsController)) as PopupConfirmItemsController;
            }
            return _PopupConfirmItemsController;
        }
        set
        {
            _PopupConfirmItemsController = value;
        }
    }
    #endregion
    #region EquipRankUpController

    private EquipRankUpController _EquipRankUpController;
    [Inject]
    public virtual EquipRankUpController EquipRankUpController
    {
        get
        {
            if (_EquipRankUpController == null)
            {
                _EquipRankUpController = Container.CreateInstance(typeof(EquipRankUpController)) as EquipRankUpController;
            }
            return _EquipRankUpController;
        }
        set
        {
            _EquipRankUpController = value;
        }
    }
    #endregion
    #region MasterEquipController

    /// <summary>
    /// Tenth step, together with EquipCategoryMasterBoxController.
    /// </summary>
    private MasterEquipController _MasterEquipController;
    [Inject]
    public virtual MasterEquipController MasterEquipController
    {
        get
        {
            if (_MasterEquipController == null)
            {
                _MasterEquipController = Container.CreateInstance(typeof(MasterEquipController)) as MasterEquipController;
            }
            return _MasterEquipController;
        }
        set
        {
            _MasterEquipController = value;
        }
    }
    #endregion
    #region EquipCategoryMasterBoxController

    private EquipCategoryMasterBoxController _EquipCategoryMasterBoxController;
    [Inject]
    public virtual EquipCategoryMasterBoxController EquipCategoryMasterBoxController
    {
        get
        {
            if (_EquipCategoryMasterBoxController == null)
            {
                _EquipCategoryMasterBoxController = Container.CreateInstance(typeof(EquipCategoryMasterBoxController)) as EquipCategoryMasterBoxController;
            }
            return _EquipCategoryMasterBoxController;
        }
        set
        {
            _EquipCategoryMasterBoxController = value;
        }
    }
    #endregion
    #region BagOfEquipController

    /// <summary>
    /// Eleventh step, alongside EquipController.
    /// </summary>
    private BagOfEquipController _BagOfEquipController;
    [Inject]
    public virtual BagOfEquipController BagOfEquipController
    {
        get
        {
            if (_BagOfEquipController == null)
            {
                _BagOfEquipController = Container.CreateInstance(typeof(BagOfEquipController)) as BagOfEquipController;
            }
            return _BagOfEquipController;
        }
        set
        {
            _BagOfEquipController = value;
        }
    }
    #endregion
    #region EquipController

    private EquipController _EquipController;
    [Inject]
    public virtual EquipController EquipController
    {
        get
        {
            if (_EquipController == null)
            {
                _EquipController = Container.CreateInstance(typeof(EquipController)) as EquipController;
            }
            return _EquipController;
        }
        set
        {
            _EquipController = value;
        }
    }
    #endregion
    #region EquipLevelUpConfirmController

    /// <summary>
    /// Twelfth step, together with EquipCategoryController.
    /// </summary>
    private EquipLevelUpConfirmController _EquipLevelUpConfirmController;
    [Inject]
    public virtual EquipLevelUpConfirmController EquipLevelUpConfirmController
    {
        get
        {
            if (_EquipLevelUpConfirmController == null)
            {
                _EquipLevelUpConfirmController = Container.CreateInstance(typeof(EquipLevelUpConfirmController)) as EquipLevelUpConfirmController;
            }
            return _EquipLevelUpConfirmController;
        }
        set
        {
            _EquipLevelUpConfirmController = value;
        }
    }
    #endregion
    #region EquipCategoryController

    private EquipCategoryController _EquipCategoryController;
    [Inject]
    public virtual EquipCategoryController EquipCategoryController
    {
        get
        {
            if (_EquipCategoryController == null)
            {
                _EquipCategoryController = Container.CreateInstance(typeof(EquipCategoryController)) as EquipCategoryController;
            }
            return _EquipCategoryController;
        }
        set
        {
            _EquipCategoryController = value;
        }
    }
    #endregion
    #region EquipmentMenuController

    /// <summary>
    /// Thirteenth step, the only one that registers three controllers: this one,
    /// PopupConfirmExpandEquipController and EquipTypeSlotController.
    /// </summary>
    private EquipmentMenuController _EquipmentMenuController;
    [Inject]
    public virtual EquipmentMenuController EquipmentMenuController
    {
        get
        {
            if (_EquipmentMenuController == null)
            {
                _EquipmentMenuController = Container.CreateInstance(typeof(EquipmentMenuController)) as EquipmentMenuController;
            }
            return _EquipmentMenuController;
        }
        set
        {
            _EquipmentMenuController = value;
        }
    }
    #endregion
    #region PopupConfirmExpandEquipController

    private PopupConfirmExpandEquipController _PopupConfirmExpandEquipController;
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
    #endregion
    #region EquipTypeSlotController

    private EquipTypeSlotController _EquipTypeSlotController;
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
    #endregion

    /// <summary>
    /// Left empty, so a caller that runs only the synchronous Load registers none of these
    /// controllers.
    /// </summary>
    public override void Load() {
    }

    /// <summary>
    /// Registers the twenty-three controllers two or three at a time, yielding between the groups so
    /// the work is spread over several frames.
    /// </summary>
    public override IEnumerator LoadAsync() {
        // The opening yield makes the first step register nothing, so no controller reaches the
        // container until the enumerator advances a second time.
        yield return null;

        // Each argument is a property read, so an unset controller is created here, just before it
        // is registered.
        Container.RegisterController(EquipLevelUpResultController);
        Container.RegisterController(Z510Controller);
        yield return null;
        Container.RegisterController(EquipChooseTicketInListController);
        Container.RegisterController(PopupEquipConfirmController);
        yield return null;
        Container.RegisterController(EquipLevelUpController);
        Container.RegisterController(MasterEquipMiniController);
        yield return null;
        Container.RegisterController(EquipInHeroController);
        Container.RegisterController(EquipSellController);
        yield return null;
        Container.RegisterController(EquipCollectionController);
        Container.RegisterController(HeroEquipsController);
        yield return null;
        Container.RegisterController(EquipListController);
        Container.RegisterController(EquipChooseTicketListController);
        yield return null;
        Container.RegisterController(EquipCategoryUserBoxController);
        Container.RegisterController(EquippedHeroController);
        yield return null;
        Container.RegisterController(PopupConfirmItemsController);
        Container.RegisterController(EquipRankUpController);
        yield return null;
        Container.RegisterController(MasterEquipController);
        Container.RegisterController(EquipCategoryMasterBoxController);
        yield return null;
        Container.RegisterController(BagOfEquipController);
        Container.RegisterController(EquipController);
        yield return null;
        Container.RegisterController(EquipLevelUpConfirmController);
        Container.RegisterController(EquipCategoryController);
        yield return null;
        Container.RegisterController(EquipmentMenuController);
        Container.RegisterController(PopupConfirmExpandEquipController);
        Container.RegisterController(EquipTypeSlotController);
        // With thirteen yields, MoveNext returns true thirteen times and false on the fourteenth
        // call, and the last group is registered during the thirteenth.
        yield return null;
    }
}
