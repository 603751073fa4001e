/*
 * Defines a plain data snapshot of a hero icon and several uFrame MVVM view base classes for
 * category items, a change-leader popup, enemy icons and a hero animation detail view.
 * HeroIconData copies values out of a HeroIconViewModel and then releases its reference to it.
 * Each view base seeds its view model from serialized inspector fields in InitializeViewModel. In
 * Bind it subscribes empty virtual handlers to view model properties or collections, with each
 * subscription gated by its own _Bind flag. Execute methods push a freshly built command object,
 * with the view model as Sender, onto the matching command stream of the view model.
 */
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

using System;
using UnityEngine.EventSystems;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;


/// <summary>
/// Holds hero icon values as ordinary auto-properties, so they stay readable after the backing view
/// model is dropped by CacheDataFromViewModel; the view model itself is reached only through the
/// inherited ViewModelBase slot.
/// </summary>
public class HeroIconData : ViewModelUframeData
{
    public HeroIconData()
    {
    }

    /// <summary>
    /// CacheDataFromViewModel never writes Hero, so it keeps whatever value a caller assigned.
    /// </summary>
    public UserHero Hero
    {
        get;
        set;
    }

    public bool IsNew
    {
        get;
        set;
    }

    public HeroIconDataType DataType
    {
        get;
        set;
    }

    public HeroIconLabelStatus LabelStatus
    {
        get;
        set;
    }

    public int HP
    {
        get;
        set;
    }

    public string Label
    {
        get;
        set;
    }

    public int BeExp
    {
        get;
        set;
    }

    public bool IsHighlightLabel
    {
        get;
        set;
    }

    public bool IsCollected
    {
        get;
        set;
    }

    public HeroIconStatusType IconStatus
    {
        get;
        set;
    }

    public int Index
    {
        get;
        set;
    }

    public bool Interactable
    {
        get;
        set;
    }

    public long UserHeroCollectionId
    {
        get;
        set;
    }

    public float DoubleExp
    {
        get;
        set;
    }

    public bool IsInDeck
    {
        get;
        set;
    }

    public bool IsAvatar
    {
        get;
        set;
    }

    /// <summary>
    /// LimitTimeSell, NewInAvatarShop and IsAvatar are not copied by CacheDataFromViewModel either;
    /// they keep their assigned values or the bool default of false.
    /// </summary>
    public bool LimitTimeSell
    {
        get;
        set;
    }

    public bool NewInAvatarShop
    {
        get;
        set;
    }

    /// <summary>
    /// LimitTimeFromDate and LimitTimeToDate are only read by IsInTimeForSell, which hands both to
    /// TimeHelper.CheckNowIsInTime; with neither set, both are 0.
    /// </summary>
    public long LimitTimeFromDate
    {
        get;
        set;
    }

    public long LimitTimeToDate
    {
        get;
        set;
    }

    /// <summary>
    /// Casts the inherited ViewModelBase to HeroIconViewModel: a null slot gives null, and a view
    /// model of any other type makes the getter throw InvalidCastException.
    /// </summary>
    public HeroIconViewModel ViewModel
    {
        get
        {
            return (HeroIconViewModel)base.ViewModelBase;

        }
        set
        {
            base.ViewModelBase = value;
        }
    }

    /// <summary>
    /// Not cached: each read calls TimeHelper against the current time, so two reads can give
    /// different answers as time passes.
    /// </summary>
    public bool IsInTimeForSell
    {
        get { return TimeHelper.CheckNowIsInTime(LimitTimeFromDate, LimitTimeToDate); }
    }


    /// <summary>
    /// Copies fourteen values from the view model into the local properties, then clears the view
    /// model link. ViewModel must be set before the call, or the first read throws
    /// NullReferenceException. Hero, IsAvatar, LimitTimeSell, NewInAvatarShop and both limit dates
    /// are left untouched.
    /// </summary>
    protected override void CacheDataFromViewModel()
    {
        this.IsNew = this.ViewModel.IsNew;
        this.DataType = this.ViewModel.DataType;
        this.LabelStatus = this.ViewModel.LabelStatus;
        this.HP = this.ViewModel.HP;
        this.Label = this.ViewModel.Label;
        this.BeExp = this.ViewModel.BeExp;
        this.IsHighlightLabel = this.ViewModel.IsHighlightLabel;
        this.IsCollected = this.ViewModel.IsCollected;
        this.IconStatus = this.ViewModel.IconStatus;
        this.Index = this.ViewModel.Index;
        this.Interactable = this.ViewModel.Interactable;
        this.UserHeroCollectionId = this.ViewModel.UserHeroCollectionId;
        this.DoubleExp = this.ViewModel.DoubleExp;
        this.IsInDeck = this.ViewModel.IsInDeck;
        // Clearing the link last matters: every copy above reads through ViewModel, and afterwards
        // the ViewModel getter returns null, so a second call would throw.
        this.ViewModel = null;
    }
}
/// <summary>
/// Generated view base for a CategoryItemViewModel: the inspector values seed the view model, Bind
/// wires three property handlers and one button command, and subclasses override the empty handlers
/// to update the UI.
/// </summary>
public class CategoryItemViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// _IsActive, _CategoryName and _MasterHeroCategory are inspector-set starting values copied
    /// into the view model by InitializeViewModel; they are not read again after that.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsActive;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    public string _CategoryName;

    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public MasterHeroCategory _MasterHeroCategory;

    /// <summary>
    /// Forwarded to ViewBindings.BindProperty as its only-when-changed option for the CategoryName
    /// binding. FormerlySerializedAs lets Unity load a value serialized under the lower-case
    /// spelling, so scenes saved with that name keep their setting.
    /// </summary>
    [HideInInspector]
    [FormerlySerializedAs("_CategoryNameonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CategoryName")]
    [SerializeField]
    protected bool _CategoryNameOnlyWhenChanged;

    [FormerlySerializedAs("_MasterHeroCategoryonlyWhenChanged")]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("MasterHeroCategory")]
    [SerializeField]
    protected bool _MasterHeroCategoryOnlyWhenChanged;

    /// <summary>
    /// The button Bind ties to the OnClickOnItem command; if the inspector leaves it empty, null is
    /// passed to BindButtonToCommand.
    /// </summary>
    [HideInInspector]
    [FormerlySerializedAs("_OnClickOnItembutton")]
    [uFrame.MVVM.Attributes.UFGroup("OnClickOnItem")]
    [SerializeField]
    protected UnityEngine.UI.Button _OnClickOnItemButton;

    [uFrame.MVVM.Attributes.UFGroup("IsActive")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_IsActiveonlyWhenChanged")]
    protected bool _IsActiveOnlyWhenChanged;

    /// <summary>
    /// Each _Bind flag defaults to true; setting one false only skips that single subscription in
    /// Bind, while InitializeViewModel still copies the value.
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("CategoryName")]
    public bool _BindCategoryName = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("MasterHeroCategory")]
    public bool _BindMasterHeroCategory = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnClickOnItem")]
    public bool _BindOnClickOnItem = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("IsActive")]
    [HideInInspector]
    public bool _BindIsActive = true;

    /// <summary>
    /// Adds nothing to the base identifier; the override only passes it through.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// Reports CategoryItemViewModel as the view model type this view works with.
    /// </summary>
    public override Type ViewModelType
    {
        get
        {
            return typeof(CategoryItemViewModel);
        }
    }

    /// <summary>
    /// Typed access to ViewModelObject; throws InvalidCastException if a view model of another type
    /// is attached.
    /// </summary>
    public CategoryItemViewModel CategoryItem
    {
        get
        {
            return ((CategoryItemViewModel)(this.ViewModelObject));
        }
    }

    /// <summary>
    /// Runs the base initialization first, then overwrites the three properties with the inspector
    /// values, so those values win over anything the base step set.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var vm = ((CategoryItemViewModel)(model));
        vm.IsActive = this._IsActive;
        vm.CategoryName = this._CategoryName;
        vm.MasterHeroCategory = this._MasterHeroCategory;
    }

    /// <summary>
    /// Bind is called on the start of the view.  You shouldn't have to call it manually.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if ((this._BindCategoryName == true))
        {
            // Subscribes CategoryNameChanged to the CategoryName property, passing the
            // only-when-changed flag set in the inspector.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.String>(this, CategoryItem.CategoryNameProperty, CategoryNameChanged, this._CategoryNameOnlyWhenChanged);
        }
        if ((this._BindMasterHeroCategory == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<MasterHeroCategory>(this, CategoryItem.MasterHeroCategoryProperty, MasterHeroCategoryChanged, this._MasterHeroCategoryOnlyWhenChanged);
        }
        if ((this._BindOnClickOnItem == true))
        {
            // Unlike the property bindings, this binds a UI button to a command stream, so a click
            // sends an OnClickOnItem command rather than running a local handler.
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand(this, this._OnClickOnItemButton, CategoryItem.OnClickOnItem);
        }
        if ((this._BindIsActive == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.Boolean>(this, CategoryItem.IsActiveProperty, IsActiveChanged, this._IsActiveOnlyWhenChanged);
        }
    }

    /// <summary>
    /// CategoryNameChanged is called when the CategoryName property has changed.
    /// </summary>
    public virtual void CategoryNameChanged(System.String arg1)
    {
    }

    /// <summary>
    /// MasterHeroCategoryChanged is called when the MasterHeroCategory property has changed.
    /// </summary>
    public virtual void MasterHeroCategoryChanged(MasterHeroCategory arg1)
    {
    }

    /// <summary>
    /// IsActiveChanged is called when the IsActive property has changed.
    /// </summary>
    public virtual void IsActiveChanged(System.Boolean arg1)
    {
    }

    /// <summary>
    /// Executes the OnClickOnItem command.
    /// </summary>
    public virtual void ExecuteOnClickOnItem()
    {
        // Builds a new command on each call and sets only Sender; the view model's OnClickOnItem
        // stream receives it through OnNext.
        CategoryItem.OnClickOnItem.OnNext(new OnClickOnItemCommand()
                {
                    Sender = CategoryItem,
                });
    }

    public virtual void ExecuteOnInitCategoryItem()
    {
        // Same pattern for OnInitCategoryItem; nothing in Bind triggers it, so only a caller of
        // this method sends the command.
        CategoryItem.OnInitCategoryItem.OnNext(new OnInitCategoryItemCommand()
                {
                    Sender = CategoryItem,
                });
    }
}
/// <summary>
/// Generated view base for a change-leader popup with two hero icon slots, an old and a new leader,
/// plus three commands for initializing, confirming and closing the popup.
/// </summary>
public class ChangeLeaderViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// These fields hold other views, not view models; InitializeViewModel fetches the view model
    /// behind each one.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public uFrame.MVVM.Views.ViewBase _LeaderIconOld;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public uFrame.MVVM.Views.ViewBase _LeaderIconNew;

    /// <summary>
    /// Only-when-changed options forwarded to the two BindProperty calls in Bind.
    /// </summary>
    [FormerlySerializedAs("_LeaderIconNewonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("LeaderIconNew")]
    protected bool _LeaderIconNewOnlyWhenChanged;

    [HideInInspector]
    [FormerlySerializedAs("_LeaderIconOldonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("LeaderIconOld")]
    [SerializeField]
    protected bool _LeaderIconOldOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFToggleGroup("LeaderIconNew")]
    [HideInInspector]
    public bool _BindLeaderIconNew = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("LeaderIconOld")]
    public bool _BindLeaderIconOld = true;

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
            return typeof(ChangeLeaderViewModel);
        }
    }

    public ChangeLeaderViewModel ChangeLeader
    {
        get
        {
            return ((ChangeLeaderViewModel)(this.ViewModelObject));
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        var vm = ((ChangeLeaderViewModel)(model));
        // For each slot, a null view field gives null; otherwise ViewService.FetchViewModel is
        // asked for that view's view model, and the "as" cast yields null when it is not a
        // HeroIconViewModel. A slot can therefore end up null without any error.
        vm.LeaderIconOld = ((this._LeaderIconOld == null) ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._LeaderIconOld) as HeroIconViewModel);
        vm.LeaderIconNew = ((this._LeaderIconNew == null) ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._LeaderIconNew) as HeroIconViewModel);
    }

    /// <summary>
    /// Bind is called on the start of the view.  You shouldn't have to call it manually.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if ((this._BindLeaderIconNew == true))
        {
            // Both icon bindings carry a HeroIconViewModel value, so the handlers receive the
            // whole nested view model, possibly null, rather than a simple value.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroIconViewModel>(this, ChangeLeader.LeaderIconNewProperty, LeaderIconNewChanged, this._LeaderIconNewOnlyWhenChanged);
        }
        if ((this._BindLeaderIconOld == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroIconViewModel>(this, ChangeLeader.LeaderIconOldProperty, LeaderIconOldChanged, this._LeaderIconOldOnlyWhenChanged);
        }
    }

    /// <summary>
    /// LeaderIconNewChanged is called when the LeaderIconNew property has changed.
    /// </summary>
    public virtual void LeaderIconNewChanged(HeroIconViewModel arg1)
    {
    }

    /// <summary>
    /// LeaderIconOldChanged is called when the LeaderIconOld property has changed.
    /// </summary>
    public virtual void LeaderIconOldChanged(HeroIconViewModel arg1)
    {
    }

    /// <summary>
    /// Executes the InitPopupCommon command.
    /// </summary>
    public virtual void ExecuteInitPopupCommon()
    {
        // Each command method builds a fresh command with Sender set to this view's
        // ChangeLeaderViewModel and no other data.
        ChangeLeader.InitPopupCommon.OnNext(new InitPopupCommonCommand()
                {
                    Sender = ChangeLeader,
                });
    }

    /// <summary>
    /// Executes the ConfirmChangeLeader command.
    /// </summary>
    public virtual void ExecuteConfirmChangeLeader()
    {
        ChangeLeader.ConfirmChangeLeader.OnNext(new ConfirmChangeLeaderCommand()
                {
                    Sender = ChangeLeader,
                });
    }

    /// <summary>
    /// Executes the CloseChangeLeader command.
    /// </summary>
    public virtual void ExecuteCloseChangeLeader()
    {
        ChangeLeader.CloseChangeLeader.OnNext(new CloseChangeLeaderCommand()
                {
                    Sender = ChangeLeader,
                });
    }
}
/// <summary>
/// Generated view base for an enemy icon, seeding six properties from the inspector and binding a
/// change handler to each one.
/// </summary>
public class EnemyIconViewBase : uFrame.MVVM.Views.ViewBase
{
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public RarityType _Rarity;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroEnemy _Hero;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Name;

    /// <summary>
    /// Stored as a long and bound below as System.Int64, so IconChanged receives the same 64-bit
    /// value.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public long _Icon;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public int _Level;

    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public HeroType _HeroType;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("HeroType")]
    [SerializeField]
    [FormerlySerializedAs("_HeroTypeonlyWhenChanged")]
    protected bool _HeroTypeOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("Rarity")]
    [FormerlySerializedAs("_RarityonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected bool _RarityOnlyWhenChanged;

    [HideInInspector]
    [FormerlySerializedAs("_NameonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("Name")]
    [SerializeField]
    protected bool _NameOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFGroup("Icon")]
    [SerializeField]
    [FormerlySerializedAs("_IcononlyWhenChanged")]
    [HideInInspector]
    protected bool _IconOnlyWhenChanged;

    [FormerlySerializedAs("_LevelonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("Level")]
    protected bool _LevelOnlyWhenChanged;

    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Hero")]
    [FormerlySerializedAs("_HeroonlyWhenChanged")]
    protected bool _HeroOnlyWhenChanged;

    [uFrame.MVVM.Attributes.UFToggleGroup("HeroType")]
    [HideInInspector]
    public bool _BindHeroType = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Rarity")]
    [HideInInspector]
    public bool _BindRarity = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Name")]
    [HideInInspector]
    public bool _BindName = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("Icon")]
    public bool _BindIcon = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Level")]
    [HideInInspector]
    public bool _BindLevel = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("Hero")]
    [HideInInspector]
    public bool _BindHero = true;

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
            return typeof(EnemyIconViewModel);
        }
    }

    public EnemyIconViewModel EnemyIcon
    {
        get
        {
            return ((EnemyIconViewModel)(this.ViewModelObject));
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        // The copy order here differs from the field and Bind order; each assignment writes a
        // separate property, so the order has no effect on the result.
        var vm = ((EnemyIconViewModel)(model));
        vm.Rarity = this._Rarity;
        vm.Hero = this._Hero;
        vm.Name = this._Name;
        vm.Level = this._Level;
        vm.Icon = this._Icon;
        vm.HeroType = this._HeroType;
    }

    /// <summary>
    /// Bind is called on the start of the view.  You shouldn't have to call it manually.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        // Six independent bindings, each skipped when its _Bind flag is false; the order of
        // subscription follows this list.
        if ((this._BindHeroType == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroType>(this, EnemyIcon.HeroTypeProperty, HeroTypeChanged, this._HeroTypeOnlyWhenChanged);
        }
        if ((this._BindRarity == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<RarityType>(this, EnemyIcon.RarityProperty, RarityChanged, this._RarityOnlyWhenChanged);
        }
        if ((this._BindName == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.String>(this, EnemyIcon.NameProperty, NameChanged, this._NameOnlyWhenChanged);
        }
        if ((this._BindIcon == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.Int64>(this, EnemyIcon.IconProperty, IconChanged, this._IconOnlyWhenChanged);
        }
        if ((this._BindLevel == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.Int32>(this, EnemyIcon.LevelProperty, LevelChanged, this._LevelOnlyWhenChanged);
        }
        if ((this._BindHero == true))
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroEnemy>(this, EnemyIcon.HeroProperty, HeroChanged, this._HeroOnlyWhenChanged);
        }
    }

    /// <summary>
    /// HeroTypeChanged is called when the HeroType property has changed.
    /// </summary>
    public virtual void HeroTypeChanged(HeroType arg1)
    {
    }

    /// <summary>
    /// RarityChanged is called when the Rarity property has changed.
    /// </summary>
    public virtual void RarityChanged(RarityType arg1)
    {
    }

    /// <summary>
    /// NameChanged is called when the Name property has changed.
    /// </summary>
    public virtual void NameChanged(System.String arg1)
    {
    }

    /// <summary>
    /// IconChanged is called when the Icon property has changed.
    /// </summary>
    public virtual void IconChanged(System.Int64 arg1)
    {
    }

    /// <summary>
    /// LevelChanged is called when the Level property has changed.
    /// </summary>
    public virtual void LevelChanged(System.Int32 arg1)
    {
    }

    /// <summary>
    /// HeroChanged is called when the Hero property has changed.
    /// </summary>
    public virtual void HeroChanged(HeroEnemy arg1)
    {
    }

    /// <summary>
    /// Executes the OnInitEnemyIcon command.
    /// </summary>
    public virtual void ExecuteOnInitEnemyIcon()
    {
        EnemyIcon.OnInitEnemyIcon.OnNext(new OnInitEnemyIconCommand()
                {
                    Sender = EnemyIcon,
                });
    }

    /// <summary>
    /// Executes the OnInitMasterEnemyIcon command.
    /// </summary>
    public virtual void ExecuteOnInitMasterEnemyIcon()
    {
        EnemyIcon.OnInitMasterEnemyIcon.OnNext(new OnInitMasterEnemyIconCommand()
                {
                    Sender = EnemyIcon,
                });
    }
}
/// <summary>
/// Extends HeroAnimationView rather than ViewBase directly, and it does not override ViewModelType
/// or DefaultIdentifier here; it adds two skill collection bindings and command helpers for a
/// HeroAnimationViewModel.
/// </summary>
public class HeroAnimationDetailViewBase : HeroAnimationView
{
    /// <summary>
    /// Parent transform for the views created for each item in the Skills collection; it is passed
    /// straight to BindToViewCollection.
    /// </summary>
    [FormerlySerializedAs("_Skillsparent")]
    [uFrame.MVVM.Attributes.UFGroup("Skills")]
    [SerializeField]
    [HideInInspector]
    protected Transform _SkillsParent;

    /// <summary>
    /// Forwarded as the final argument of the Skills BindToViewCollection call; the PassiveSkills
    /// pair below plays the same roles for its own collection.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("Skills")]
    [FormerlySerializedAs("_SkillsviewFirst")]
    [SerializeField]
    [HideInInspector]
    protected bool _SkillsViewFirst;

    [FormerlySerializedAs("_PassiveSkillsparent")]
    [uFrame.MVVM.Attributes.UFGroup("PassiveSkills")]
    [SerializeField]
    [HideInInspector]
    protected Transform _PassiveSkillsParent;

    [FormerlySerializedAs("_PassiveSkillsviewFirst")]
    [uFrame.MVVM.Attributes.UFGroup("PassiveSkills")]
    [SerializeField]
    [HideInInspector]
    protected bool _PassiveSkillsViewFirst;

    [uFrame.MVVM.Attributes.UFToggleGroup("Skills")]
    [HideInInspector]
    public bool _BindSkills = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("PassiveSkills")]
    [HideInInspector]
    public bool _BindPassiveSkills = true;

    public HeroAnimationViewModel HeroAnimation
    {
        get
        {
            return ((HeroAnimationViewModel)(this.ViewModelObject));
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        // Only defers to the base class; this view seeds no properties from the inspector.
        base.InitializeViewModel(model);
    }

    /// <summary>
    /// Bind is called on the start of the view.  You shouldn't have to call it manually.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if ((this._BindSkills == true))
        {
            // Binds the Skills collection: SkillsCreateView makes a view for a SkillViewModel,
            // SkillsAdded and SkillsRemoved are notified with that view, and new views go under
            // _SkillsParent. The default create method calls InstantiateView, and the add and
            // remove hooks are empty.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<SkillViewModel>(this, HeroAnimation.Skills, SkillsCreateView, SkillsAdded, SkillsRemoved, this._SkillsParent, this._SkillsViewFirst);
        }
        if ((this._BindPassiveSkills == true))
        {
            // Same wiring for PassiveSkills with its own parent, flag and callbacks, so the two
            // collections render independently.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<SkillViewModel>(this, HeroAnimation.PassiveSkills, PassiveSkillsCreateView, PassiveSkillsAdded, PassiveSkillsRemoved, this._PassiveSkillsParent, this._PassiveSkillsViewFirst);
        }
    }

    /// <summary>
    /// Creates the Skills view.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase SkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // Instantiate the view.
        return base.InstantiateView(viewModel);
    }

    /// <summary>
    /// Skillss the added.
    /// </summary>
    public virtual void SkillsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }

    /// <summary>
    /// Skillss the removed.
    /// </summary>
    public virtual void SkillsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }

    /// <summary>
    /// Creates the PassiveSkills view.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase PassiveSkillsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // Instantiate the view.
        return base.InstantiateView(viewModel);
    }

    /// <summary>
    /// PassiveSkillss the added.
    /// </summary>
    public virtual void PassiveSkillsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }

    /// <summary>
    /// PassiveSkillss the removed.
    /// </summary>
    public virtual void PassiveSkillsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }

    /// <summary>
    /// Executes the OnChangeLayerRender command.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender()
    {
        // Parameterless overload: the command goes out with Sender set and Argument left at its
        // default, which differs from the overload further down that takes a SkeletonLayerOrder.
        HeroAnimation.OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnPauseAnimation command.
    /// </summary>
    public virtual void ExecuteOnPauseAnimation()
    {
        HeroAnimation.OnPauseAnimation.OnNext(new OnPauseAnimationCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnChangeAnimation command.
    /// </summary>
    public virtual void ExecuteOnChangeAnimation()
    {
        HeroAnimation.OnChangeAnimation.OnNext(new OnChangeAnimationCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnLoadDefaultAnimation command.
    /// </summary>
    public virtual void ExecuteOnLoadDefaultAnimation()
    {
        HeroAnimation.OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnLoadMasterAnimation command.
    /// </summary>
    public virtual void ExecuteOnLoadMasterAnimation()
    {
        HeroAnimation.OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnChangeSkin command.
    /// </summary>
    public virtual void ExecuteOnChangeSkin()
    {
        HeroAnimation.OnChangeSkin.OnNext(new OnChangeSkinCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnLoadAnimation command.
    /// </summary>
    public virtual void ExecuteOnLoadAnimation()
    {
        HeroAnimation.OnLoadAnimation.OnNext(new OnLoadAnimationCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnTintColor command.
    /// </summary>
    public virtual void ExecuteOnTintColor()
    {
        HeroAnimation.OnTintColor.OnNext(new OnTintColorCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnInitSkillIcon command.
    /// </summary>
    public virtual void ExecuteOnInitSkillIcon()
    {
        // OnInitSkillIcon, OnShowEffectSpecial, OnLoadComplete and OnUnloadAnimation have only
        // this parameterless form, so their commands never carry an Argument from this class.
        HeroAnimation.OnInitSkillIcon.OnNext(new OnInitSkillIconCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnShowEffectSpecial command.
    /// </summary>
    public virtual void ExecuteOnShowEffectSpecial()
    {
        HeroAnimation.OnShowEffectSpecial.OnNext(new OnShowEffectSpecialCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnAnimationComplete command.
    /// </summary>
    public virtual void ExecuteOnAnimationComplete()
    {
        HeroAnimation.OnAnimationComplete.OnNext(new OnAnimationCompleteCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnLoadComplete command.
    /// </summary>
    public virtual void ExecuteOnLoadComplete()
    {
        HeroAnimation.OnLoadComplete.OnNext(new OnLoadCompleteCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnUnloadAnimation command.
    /// </summary>
    public virtual void ExecuteOnUnloadAnimation()
    {
        HeroAnimation.OnUnloadAnimation.OnNext(new OnUnloadAnimationCommand()
                {
                    Sender = HeroAnimation,
                });
    }

    /// <summary>
    /// Executes the OnChangeLayerRender command.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender(SkeletonLayerOrder arg)
    {
        // Overloads from here on fill Argument as well as Sender; they share names with the
        // parameterless versions, so which one runs depends on whether an argument is supplied.
        HeroAnimation.OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }

    /// <summary>
    /// Executes the OnPauseAnimation command.
    /// </summary>
    public virtual void ExecuteOnPauseAnimation(Boolean arg)
    {
        HeroAnimation.OnPauseAnimation.OnNext(new OnPauseAnimationCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }

    /// <summary>
    /// Executes the OnChangeAnimation command.
    /// </summary>
    public virtual void ExecuteOnChangeAnimation(System.String arg)
    {
        HeroAnimation.OnChangeAnimation.OnNext(new OnChangeAnimationCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }

    /// <summary>
    /// Executes the OnLoadDefaultAnimation command.
    /// </summary>
    public virtual void ExecuteOnLoadDefaultAnimation(MasterHeroBase arg)
    {
        HeroAnimation.OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }

    /// <summary>
    /// Executes the OnLoadMasterAnimation command.
    /// </summary>
    public virtual void ExecuteOnLoadMasterAnimation(MasterSkinAvatar arg)
    {
        HeroAnimation.OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }

    /// <summary>
    /// Executes the OnChangeSkin command.
    /// </summary>
    public virtual void ExecuteOnChangeSkin(System.String arg)
    {
        HeroAnimation.OnChangeSkin.OnNext(new OnChangeSkinCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }

    /// <summary>
    /// Executes the OnLoadAnimation command.
    /// </summary>
    public virtual void ExecuteOnLoadAnimation(HeroBase arg)
    {
        HeroAnimation.OnLoadAnimation.OnNext(new OnLoadAnimationCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }

    /// <summary>
    /// Executes the OnTintColor command.
    /// </summary>
    public virtual void ExecuteOnTintColor(UnityEngine.Color arg)
    {
        HeroAnimation.OnTintColor.OnNext(new OnTintColorCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }

    /// <summary>
    /// Executes the OnAnimationComplete command.
    /// </summary>
    public virtual void ExecuteOnAnimationComplete(System.String arg)
    {
        // Sends OnAnimationComplete with the given string as Argument, on the same stream the
        // parameterless overload uses.
        HeroAnimation.OnAnimationComplete.OnNext(new OnAnimationCompleteCommand()
                {
                    Sender = HeroAnimation,
                    Argument = arg,
                });
    }
}
