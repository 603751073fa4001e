/*
 * Connects a hero box UI view to its HeroBoxViewModel through uFrame MVVM. When the view model is
 * initialized, values set in the inspector are copied into it. Bind then subscribes, flag by flag,
 * to view-model property changes and command executions, and routes them to empty virtual hooks
 * that subclasses override. In the other direction, the Execute methods build command objects with
 * the view model as Sender and push them into the view model's command streams.
 * InitializeViewModel and Bind both call the base class first, so the values and bindings here sit
 * on top of what ViewBase sets up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using System;
using uFrame;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;



/// <summary>
/// Carries only wiring. Every Changed and Executed hook below has an empty body, so any visible
/// reaction belongs in a subclass that overrides them.
/// </summary>
public class HeroBoxViewBase : ViewBase  {
    /// <summary>
    /// Inspector-set starting values. InitializeViewModel copies each of the ten fields in this
    /// group onto the matching view-model property, so editing one here changes the initial state
    /// of the view model this view initializes.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public  bool _IsShowBadgeNew;
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [HideInInspector]
    public  int _MaxHeroBoxSlot;
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public  bool _IsShowNumberOfList;
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public  bool _IsShowSortGroup;
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    [UnityEngine.SerializeField]
    public  string _EmptyDescription;
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    public  uFrame.MVVM.ViewModels.ViewModel _ParentModel;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public  HeroSortFilter _SortFilter;
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    public  bool _IsListEmpty;
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    public  int _NumberOfHero;
    [HideInInspector]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public  string _BoxDescription;
    
    #region View Model Properties
    /// <summary>
    /// Each ...OnlyWhenChanged flag is passed as the last argument of the matching
    /// ViewBindings.BindProperty call in Bind, so it tunes how that one property subscription
    /// fires. The FormerlySerializedAs names let values saved under the lower-case 'only' spelling
    /// load into these fields.
    /// </summary>
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsShowSortGrouponlyWhenChanged")]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("IsShowSortGroup")]
    protected  bool _IsShowSortGroupOnlyWhenChanged;
    
    /// <summary>
    /// This is the UI Text that Bind connects to EmptyDescriptionProperty through
    /// UGUIExtensions.BindTextToProperty. EmptyDescription is bound to a widget instead of a
    /// virtual Changed hook, which is why it has no OnlyWhenChanged flag.
    /// </summary>
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_EmptyDescriptioninput")]
    [uFrame.MVVM.Attributes.UFGroup("EmptyDescription")]
    [HideInInspector]
    protected  Text _EmptyDescriptionInput;
    
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsShowNumberOfListonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsShowNumberOfList")]
    [HideInInspector]
    protected  bool _IsShowNumberOfListOnlyWhenChanged;
    
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsShowBadgeNewonlyWhenChanged")]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("IsShowBadgeNew")]
    protected  bool _IsShowBadgeNewOnlyWhenChanged;
    
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("MaxHeroBoxSlot")]
    [UnityEngine.Serialization.FormerlySerializedAs("_MaxHeroBoxSlotonlyWhenChanged")]
    [HideInInspector]
    protected  bool _MaxHeroBoxSlotOnlyWhenChanged;
    
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("IsListEmpty")]
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsListEmptyonlyWhenChanged")]
    protected  bool _IsListEmptyOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("NumberOfHero")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_NumberOfHeroonlyWhenChanged")]
    protected  bool _NumberOfHeroOnlyWhenChanged;
    
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_BoxDescriptiononlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("BoxDescription")]
    [HideInInspector]
    protected  bool _BoxDescriptionOnlyWhenChanged;
    #endregion
    
    #region Bindings
    // The following fields are used to control which Commands/Properties are bound when the scene is initialized
    // A sub-class of this view can turn on/off the publish/subscribers in their Awake() function.
    
    [HideInInspector]
    [UFToggleGroup("IsShowSortGroup")]
    public  bool _BindIsShowSortGroup = true;
    
    /// <summary>
    /// Flags named after commands gate a BindCommandExecuted subscription, and flags named after
    /// properties gate a BindProperty subscription. Commands with no flag here, such as
    /// ExpandHeroBox or OnClickHeroInBox, are only published by this view and never observed by it.
    /// </summary>
    [HideInInspector]
    [UFToggleGroup("OnRefreshHeroComplete")]
    public  bool _BindOnRefreshHeroComplete = true;
    
    [UFToggleGroup("EmptyDescription")]
    [HideInInspector]
    public  bool _BindEmptyDescription = true;
    
    [HideInInspector]
    [UFToggleGroup("ChangeTabList")]
    public  bool _BindChangeTabList = true;
    
    [UFToggleGroup("IsShowNumberOfList")]
    [HideInInspector]
    public  bool _BindIsShowNumberOfList = true;
    
    [UFToggleGroup("CreateHeroListCustomOnView")]
    [HideInInspector]
    public  bool _BindCreateHeroListCustomOnView = true;
    
    [HideInInspector]
    [UFToggleGroup("OnLoadHeroFromList")]
    public  bool _BindOnLoadHeroFromList = true;
    
    [UFToggleGroup("SetColumnOfBox")]
    [HideInInspector]
    public  bool _BindSetColumnOfBox = true;
    
    [UFToggleGroup("IsShowBadgeNew")]
    [HideInInspector]
    public  bool _BindIsShowBadgeNew = true;
    
    [UFToggleGroup("MaxHeroBoxSlot")]
    [HideInInspector]
    public  bool _BindMaxHeroBoxSlot = true;
    
    [UFToggleGroup("CreateHeroListOnView")]
    [HideInInspector]
    public  bool _BindCreateHeroListOnView = true;
    
    [HideInInspector]
    [UFToggleGroup("IsListEmpty")]
    public  bool _BindIsListEmpty = true;
    
    [HideInInspector]
    [UFToggleGroup("NumberOfHero")]
    public  bool _BindNumberOfHero = true;
    
    [UFToggleGroup("BoxDescription")]
    [HideInInspector]
    public  bool _BindBoxDescription = true;
    
    [HideInInspector]
    [UFToggleGroup("OnHeroListFilter")]
    public  bool _BindOnHeroListFilter = true;
    
    [HideInInspector]
    [UFToggleGroup("OnHeroListSort")]
    public  bool _BindOnHeroListSort = true;
    
    [UFToggleGroup("OnRefreshHero")]
    [HideInInspector]
    public  bool _BindOnRefreshHero = true;
    
    [UFToggleGroup("OnHeroListDirection")]
    [HideInInspector]
    public  bool _BindOnHeroListDirection = true;
    
    [UFToggleGroup("OnLoadHero")]
    [HideInInspector]
    public  bool _BindOnLoadHero = true;
    
    [HideInInspector]
    [UFToggleGroup("OnLoadHeroComplete")]
    public  bool _BindOnLoadHeroComplete = true;
    #endregion

    
    /// <summary>
    /// Passes straight through to ViewBase, so the identifier is whatever the base class computes.
    /// </summary>
    public override string DefaultIdentifier
    {

        get
        {
            
            return base.DefaultIdentifier;
            
        }

    }
    
    
    /// <summary>
    /// Names HeroBoxViewModel as the view-model type. HeroBox and InitializeViewModel cast to this
    /// type, so a view model not derived from HeroBoxViewModel would make those casts throw
    /// InvalidCastException.
    /// </summary>
    public override System.Type ViewModelType
    {

        get
        {
            
            return typeof(HeroBoxViewModel);
            
        }

    }
    
    
    /// <summary>
    /// Typed access to the bound view model; Bind and every Execute method go through it. If
    /// ViewModelObject is null the cast yields null, and those methods then throw
    /// NullReferenceException when they reach its members.
    /// </summary>
    public  HeroBoxViewModel HeroBox
    {

        get
        {
            
            return ((HeroBoxViewModel)(ViewModelObject));
            
        }

    }
    
    
    /// <summary>
    /// Calls the base first and then writes the ten inspector values over the view model's
    /// properties, so these serialized fields replace anything the base assigned to the same
    /// properties.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        
        base.InitializeViewModel(model);
        HeroBoxViewModel heroBox = ((HeroBoxViewModel)(model));
        heroBox.IsShowBadgeNew = this._IsShowBadgeNew;
        heroBox.MaxHeroBoxSlot = this._MaxHeroBoxSlot;
        heroBox.IsShowNumberOfList = this._IsShowNumberOfList;
        heroBox.IsShowSortGroup = this._IsShowSortGroup;
        heroBox.EmptyDescription = this._EmptyDescription;
        heroBox.ParentModel = this._ParentModel;
        heroBox.SortFilter = this._SortFilter;
        heroBox.IsListEmpty = this._IsListEmpty;
        heroBox.NumberOfHero = this._NumberOfHero;
        heroBox.BoxDescription = this._BoxDescription;
    }
    
    
    /// <summary>
    /// Each binding is made only when its _Bind flag is true. The flags are read once here, so
    /// changing them after Bind has run neither adds nor removes subscriptions.
    /// </summary>
    public override void Bind()
    {
        
        base.Bind();
        if ((this._BindIsShowSortGroup == true))
        {
            // The OnlyWhenChanged flag goes in as the fourth argument. While
            // IsShowSortGroupChanged stays empty, this subscription has no visible effect until a
            // subclass overrides the hook.
            ViewBindings.BindProperty(this, HeroBox.IsShowSortGroupProperty, IsShowSortGroupChanged, this._IsShowSortGroupOnlyWhenChanged);
        }
        if ((this._BindOnRefreshHeroComplete == true))
        {
            // Command bindings take no OnlyWhenChanged flag; the hook receives the executed
            // OnRefreshHeroCompleteCommand object itself.
            ViewBindings.BindCommandExecuted(this, HeroBox.OnRefreshHeroComplete, OnRefreshHeroCompleteExecuted);
        }
        if ((this._BindEmptyDescription == true))
        {
            // Uses whatever Text _EmptyDescriptionInput holds at the moment Bind runs, rather than
            // routing the value through a virtual hook.
            UGUIExtensions.BindTextToProperty(this, this._EmptyDescriptionInput, HeroBox.EmptyDescriptionProperty);
        }
        if ((this._BindChangeTabList == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.ChangeTabList, ChangeTabListExecuted);
        }
        if ((this._BindIsShowNumberOfList == true))
        {
            ViewBindings.BindProperty(this, HeroBox.IsShowNumberOfListProperty, IsShowNumberOfListChanged, this._IsShowNumberOfListOnlyWhenChanged);
        }
        if ((this._BindCreateHeroListCustomOnView == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.CreateHeroListCustomOnView, CreateHeroListCustomOnViewExecuted);
        }
        if ((this._BindOnLoadHeroFromList == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.OnLoadHeroFromList, OnLoadHeroFromListExecuted);
        }
        if ((this._BindSetColumnOfBox == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.SetColumnOfBox, SetColumnOfBoxExecuted);
        }
        if ((this._BindIsShowBadgeNew == true))
        {
            ViewBindings.BindProperty(this, HeroBox.IsShowBadgeNewProperty, IsShowBadgeNewChanged, this._IsShowBadgeNewOnlyWhenChanged);
        }
        if ((this._BindMaxHeroBoxSlot == true))
        {
            ViewBindings.BindProperty(this, HeroBox.MaxHeroBoxSlotProperty, MaxHeroBoxSlotChanged, this._MaxHeroBoxSlotOnlyWhenChanged);
        }
        if ((this._BindCreateHeroListOnView == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.CreateHeroListOnView, CreateHeroListOnViewExecuted);
        }
        if ((this._BindIsListEmpty == true))
        {
            ViewBindings.BindProperty(this, HeroBox.IsListEmptyProperty, IsListEmptyChanged, this._IsListEmptyOnlyWhenChanged);
        }
        if ((this._BindNumberOfHero == true))
        {
            ViewBindings.BindProperty(this, HeroBox.NumberOfHeroProperty, NumberOfHeroChanged, this._NumberOfHeroOnlyWhenChanged);
        }
        if ((this._BindBoxDescription == true))
        {
            ViewBindings.BindProperty(this, HeroBox.BoxDescriptionProperty, BoxDescriptionChanged, this._BoxDescriptionOnlyWhenChanged);
        }
        if ((this._BindOnHeroListFilter == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.OnHeroListFilter, OnHeroListFilterExecuted);
        }
        if ((this._BindOnHeroListSort == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.OnHeroListSort, OnHeroListSortExecuted);
        }
        if ((this._BindOnRefreshHero == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.OnRefreshHero, OnRefreshHeroExecuted);
        }
        if ((this._BindOnHeroListDirection == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.OnHeroListDirection, OnHeroListDirectionExecuted);
        }
        if ((this._BindOnLoadHero == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.OnLoadHero, OnLoadHeroExecuted);
        }
        if ((this._BindOnLoadHeroComplete == true))
        {
            ViewBindings.BindCommandExecuted(this, HeroBox.OnLoadHeroComplete, OnLoadHeroCompleteExecuted);
        }
    }
    
    
    /// <summary>
    /// Property hooks receive the new value. All of them are empty here, so overriding one in a
    /// subclass is the way a property change becomes visible.
    /// </summary>
    public virtual void IsShowSortGroupChanged(bool arg1)
    {
    }
    
    
    /// <summary>
    /// Command hooks receive the executed command object. Its Sender is the HeroBox view model when
    /// one of the Execute methods below published it.
    /// </summary>
    public virtual void OnRefreshHeroCompleteExecuted(OnRefreshHeroCompleteCommand command)
    {
    }
    
    
    public virtual void ChangeTabListExecuted(ChangeTabListCommand command)
    {
    }
    
    
    public virtual void IsShowNumberOfListChanged(bool arg1)
    {
    }
    
    
    public virtual void CreateHeroListCustomOnViewExecuted(CreateHeroListCustomOnViewCommand command)
    {
    }
    
    
    public virtual void OnLoadHeroFromListExecuted(OnLoadHeroFromListCommand command)
    {
    }
    
    
    public virtual void SetColumnOfBoxExecuted(SetColumnOfBoxCommand command)
    {
    }
    
    
    public virtual void IsShowBadgeNewChanged(bool arg1)
    {
    }
    
    
    /// <summary>
    /// Nothing in this class enforces a range on int values, so zero or negative counts reach
    /// MaxHeroBoxSlotChanged and NumberOfHeroChanged unchecked.
    /// </summary>
    public virtual void MaxHeroBoxSlotChanged(int arg1)
    {
    }
    
    
    public virtual void CreateHeroListOnViewExecuted(CreateHeroListOnViewCommand command)
    {
    }
    
    
    public virtual void IsListEmptyChanged(bool arg1)
    {
    }
    
    
    public virtual void NumberOfHeroChanged(int arg1)
    {
    }
    
    
    public virtual void BoxDescriptionChanged(string arg1)
    {
    }
    
    
    public virtual void OnHeroListFilterExecuted(OnHeroListFilterCommand command)
    {
    }
    
    
    public virtual void OnHeroListSortExecuted(OnHeroListSortCommand command)
    {
    }
    
    
    public virtual void OnRefreshHeroExecuted(OnRefreshHeroCommand command)
    {
    }
    
    
    public virtual void OnHeroListDirectionExecuted(OnHeroListDirectionCommand command)
    {
    }
    
    
    public virtual void OnLoadHeroExecuted(OnLoadHeroCommand command)
    {
    }
    
    
    public virtual void OnLoadHeroCompleteExecuted(OnLoadHeroCompleteCommand command)
    {
    }
    
    
    /// <summary>
    /// Parameterless Execute methods push a new command with only Sender set and leave Argument
    /// unset. The overloads further down carry a value in Argument.
    /// </summary>
    public virtual void ExecuteExpandHeroBox()
    {
        HeroBox.ExpandHeroBox.OnNext(new ExpandHeroBoxCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnLoadHeroFromList()
    {
        HeroBox.OnLoadHeroFromList.OnNext(new OnLoadHeroFromListCommand() {
                    Sender = HeroBox});
    }
    
    
    /// <summary>
    /// Uses the same stream as ExecuteSetColumnOfBox(int). Because Bind ties SetColumnOfBoxExecuted
    /// to that stream when _BindSetColumnOfBox is true, this view's own hook also receives the
    /// command, with Argument unset.
    /// </summary>
    public virtual void ExecuteSetColumnOfBox()
    {
        HeroBox.SetColumnOfBox.OnNext(new SetColumnOfBoxCommand() {
                    Sender = HeroBox});
    }
    
    
    /// <summary>
    /// AttachBinding has no Executed hook or _Bind flag in this class, so only subscribers outside
    /// this view see the command.
    /// </summary>
    public virtual void ExecuteAttachBinding()
    {
        HeroBox.AttachBinding.OnNext(new AttachBindingCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteCreateHeroListCustomOnView()
    {
        HeroBox.CreateHeroListCustomOnView.OnNext(new CreateHeroListCustomOnViewCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOpenPopupSortHeroBox()
    {
        HeroBox.OpenPopupSortHeroBox.OnNext(new OpenPopupSortHeroBoxCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteResetBox()
    {
        HeroBox.ResetBox.OnNext(new ResetBoxCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnRefreshHeroComplete()
    {
        HeroBox.OnRefreshHeroComplete.OnNext(new OnRefreshHeroCompleteCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteCreateHeroListOnView()
    {
        HeroBox.CreateHeroListOnView.OnNext(new CreateHeroListOnViewCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteChangeTabList()
    {
        HeroBox.ChangeTabList.OnNext(new ChangeTabListCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnClickHeroInBox()
    {
        HeroBox.OnClickHeroInBox.OnNext(new OnClickHeroInBoxCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnLoadHero()
    {
        HeroBox.OnLoadHero.OnNext(new OnLoadHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnLoadHeroComplete()
    {
        HeroBox.OnLoadHeroComplete.OnNext(new OnLoadHeroCompleteCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnDeselectAllHero()
    {
        HeroBox.OnDeselectAllHero.OnNext(new OnDeselectAllHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnResetHero()
    {
        HeroBox.OnResetHero.OnNext(new OnResetHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnRefreshHero()
    {
        HeroBox.OnRefreshHero.OnNext(new OnRefreshHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnSelectDefaultHero()
    {
        HeroBox.OnSelectDefaultHero.OnNext(new OnSelectDefaultHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnHeroListFilter()
    {
        HeroBox.OnHeroListFilter.OnNext(new OnHeroListFilterCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnHeroListSort()
    {
        HeroBox.OnHeroListSort.OnNext(new OnHeroListSortCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnHeroListDirection()
    {
        HeroBox.OnHeroListDirection.OnNext(new OnHeroListDirectionCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnDisableNormalHero()
    {
        HeroBox.OnDisableNormalHero.OnNext(new OnDisableNormalHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnEnableNormalHero()
    {
        HeroBox.OnEnableNormalHero.OnNext(new OnEnableNormalHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnDisableAllHero()
    {
        HeroBox.OnDisableAllHero.OnNext(new OnDisableAllHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    public virtual void ExecuteOnEnableAllHero()
    {
        HeroBox.OnEnableAllHero.OnNext(new OnEnableAllHeroCommand() {
                    Sender = HeroBox});
    }
    
    
    /// <summary>
    /// Carries the column value in Argument. For example, ExecuteSetColumnOfBox(4) sends a
    /// SetColumnOfBoxCommand with Sender = HeroBox and Argument = 4, which reaches
    /// SetColumnOfBoxExecuted if _BindSetColumnOfBox was true when Bind ran.
    /// </summary>
    public virtual void ExecuteSetColumnOfBox(int arg)
    {
        HeroBox.SetColumnOfBox.OnNext(new SetColumnOfBoxCommand() {
                    Sender = HeroBox, 
                    Argument = arg});
    }
    
    
    /// <summary>
    /// The passed view model is placed in Argument exactly as given, with no null check in this
    /// method.
    /// </summary>
    public virtual void ExecuteAttachBinding(ViewModel arg)
    {
        HeroBox.AttachBinding.OnNext(new AttachBindingCommand() {
                    Sender = HeroBox, 
                    Argument = arg});
    }
    
    
    public virtual void ExecuteOpenPopupSortHeroBox(HeroSortFilter arg)
    {
        HeroBox.OpenPopupSortHeroBox.OnNext(new OpenPopupSortHeroBoxCommand() {
                    Sender = HeroBox, 
                    Argument = arg});
    }
    
    
    /// <summary>
    /// Argument is the HeroIconViewModel passed in. OnClickHeroInBox has no Executed hook in this
    /// class.
    /// </summary>
    public virtual void ExecuteOnClickHeroInBox(HeroIconViewModel arg)
    {
        HeroBox.OnClickHeroInBox.OnNext(new OnClickHeroInBoxCommand() {
                    Sender = HeroBox, 
                    Argument = arg});
    }
    
    
    /// <summary>
    /// The filter, sort and direction overloads send HeroType, HeroSortType and SortDirection
    /// values on streams that Bind ties to OnHeroListFilterExecuted, OnHeroListSortExecuted and
    /// OnHeroListDirectionExecuted. Subclass overrides of those hooks therefore receive these
    /// values in the command's Argument.
    /// </summary>
    public virtual void ExecuteOnHeroListFilter(HeroType arg)
    {
        HeroBox.OnHeroListFilter.OnNext(new OnHeroListFilterCommand() {
                    Sender = HeroBox, 
                    Argument = arg});
    }
    
    
    public virtual void ExecuteOnHeroListSort(HeroSortType arg)
    {
        HeroBox.OnHeroListSort.OnNext(new OnHeroListSortCommand() {
                    Sender = HeroBox, 
                    Argument = arg});
    }
    
    
    public virtual void ExecuteOnHeroListDirection(SortDirection arg)
    {
        HeroBox.OnHeroListDirection.OnNext(new OnHeroListDirectionCommand() {
                    Sender = HeroBox, 
                    Argument = arg});
    }
}
