/*
 * Connects a dungeon-selection screen to its AdventureDungeonViewModel through the uFrame MVVM
 * view lifecycle. Serialized inspector fields hold starting values, and InitializeViewModel copies
 * them into the view model. Bind then subscribes each property, command and collection whose _Bind
 * flag is set, sending changes to empty virtual handlers that a subclass overrides. The Execute
 * methods go the other way: each builds a command with the view model as Sender and pushes it onto
 * that model's command stream with OnNext. The AdventureDungeon property, a cast of
 * ViewModelObject, is shared by Bind and every Execute method.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;

/// <summary>
/// Base view class whose virtual handlers and factory methods a concrete subclass overrides to
/// react to the view model.
/// </summary>
public class AdventureDungeonViewBase : ViewBase {
    
    /// <summary>
    /// Starting values for the view model, hidden in the inspector but serialized. Their only use
    /// is to be copied into the model in InitializeViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public bool _ShowOpenOnly;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public DungeonRewardType _DungeonRewardType;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public DungeonType _DungeonType;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public DungeonSchedule _NextX2EventSchedule;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public DungeonSchedule _Current2EventSchedule;
    
    /// <summary>
    /// Holds a view, not a view model. InitializeViewModel resolves it through
    /// ViewService.FetchViewModel and keeps the result only if it is a DungeonViewModel.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public ViewBase _CurrentDungeon;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public string _Content;
    
    [UFGroup("View Model Properties")]
    [HideInInspector()]
    [SerializeField()]
    public DifficultyType _DifficultyType;
    
    /// <summary>
    /// Toggle joined to ShowOpenOnlyProperty by BindToggleToProperty. It is bound only while
    /// _BindShowOpenOnly is true.
    /// </summary>
    [UFGroup("ShowOpenOnly")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_ShowOpenOnlytoggle")]
    protected Toggle _ShowOpenOnlyToggle;
    
    /// <summary>
    /// Each OnlyWhenChanged flag is passed unchanged as the third argument of its BindProperty
    /// call. FormerlySerializedAs lets Unity load a value saved under the lowercase field name.
    /// </summary>
    [UFGroup("NextX2EventSchedule")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_NextX2EventScheduleonlyWhenChanged")]
    protected bool _NextX2EventScheduleOnlyWhenChanged;
    
    [UFGroup("Current2EventSchedule")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_Current2EventScheduleonlyWhenChanged")]
    protected bool _Current2EventScheduleOnlyWhenChanged;
    
    [UFGroup("CurrentDungeon")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_CurrentDungeononlyWhenChanged")]
    protected bool _CurrentDungeonOnlyWhenChanged;
    
    [UFGroup("ShowOpenOnly")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_ShowOpenOnlyonlyWhenChanged")]
    protected bool _ShowOpenOnlyOnlyWhenChanged;
    
    [UFGroup("DungeonType")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_DungeonTypeonlyWhenChanged")]
    protected bool _DungeonTypeOnlyWhenChanged;
    
    [UFGroup("DungeonRewardType")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_DungeonRewardTypeonlyWhenChanged")]
    protected bool _DungeonRewardTypeOnlyWhenChanged;
    
    [UFGroup("Content")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_ContentonlyWhenChanged")]
    protected bool _ContentOnlyWhenChanged;
    
    [UFGroup("DifficultyType")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_DifficultyTypeonlyWhenChanged")]
    protected bool _DifficultyTypeOnlyWhenChanged;
    
    /// <summary>
    /// Parent transform and viewFirst flag, passed with the Dungeons collection to
    /// BindToViewCollection. Enemies and Rewards have matching pairs below.
    /// </summary>
    [UFGroup("Dungeons")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_Dungeonsparent")]
    protected Transform _DungeonsParent;
    
    [UFGroup("Dungeons")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_DungeonsviewFirst")]
    protected bool _DungeonsViewFirst;
    
    [UFGroup("Enemies")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_Enemiesparent")]
    protected Transform _EnemiesParent;
    
    [UFGroup("Enemies")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_EnemiesviewFirst")]
    protected bool _EnemiesViewFirst;
    
    [UFGroup("Rewards")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_Rewardsparent")]
    protected Transform _RewardsParent;
    
    [UFGroup("Rewards")]
    [HideInInspector()]
    [SerializeField()]
    [FormerlySerializedAs("_RewardsviewFirst")]
    protected bool _RewardsViewFirst;
    
    /// <summary>
    /// Each _Bind flag defaults to true. If one is false, Bind skips that subscription, so its
    /// handler never runs and the model change is not shown by this view.
    /// </summary>
    [UFToggleGroup("ShowOpenOnly")]
    [HideInInspector()]
    public bool _BindShowOpenOnly = true;
    
    [UFToggleGroup("Content")]
    [HideInInspector()]
    public bool _BindContent = true;
    
    [UFToggleGroup("NextX2EventSchedule")]
    [HideInInspector()]
    public bool _BindNextX2EventSchedule = true;
    
    [UFToggleGroup("CurrentDungeon")]
    [HideInInspector()]
    public bool _BindCurrentDungeon = true;
    
    [UFToggleGroup("LoadDataDungeons")]
    [HideInInspector()]
    public bool _BindLoadDataDungeons = true;
    
    [UFToggleGroup("DungeonRewardType")]
    [HideInInspector()]
    public bool _BindDungeonRewardType = true;
    
    [UFToggleGroup("DungeonType")]
    [HideInInspector()]
    public bool _BindDungeonType = true;
    
    [UFToggleGroup("ScrollDungeonToIndex")]
    [HideInInspector()]
    public bool _BindScrollDungeonToIndex = true;
    
    [UFToggleGroup("RefreshDungeonOrder")]
    [HideInInspector()]
    public bool _BindRefreshDungeonOrder = true;
    
    [UFToggleGroup("Current2EventSchedule")]
    [HideInInspector()]
    public bool _BindCurrent2EventSchedule = true;
    
    [UFToggleGroup("LoadDungeonsDone")]
    [HideInInspector()]
    public bool _BindLoadDungeonsDone = true;
    
    [UFToggleGroup("Dungeons")]
    [HideInInspector()]
    public bool _BindDungeons = true;
    
    [UFToggleGroup("Enemies")]
    [HideInInspector()]
    public bool _BindEnemies = true;
    
    [UFToggleGroup("Rewards")]
    [HideInInspector()]
    public bool _BindRewards = true;
    
    [UFToggleGroup("DifficultyType")]
    [HideInInspector()]
    public bool _BindDifficultyType = true;
    
    [UFToggleGroup("OpenDifficultyType")]
    [HideInInspector()]
    public bool _BindOpenDifficultyType = true;
    
    [UFToggleGroup("LoadDungeonDetail")]
    [HideInInspector()]
    public bool _BindLoadDungeonDetail = true;
    /// <summary>
    /// Returns the base identifier unchanged and exists so a subclass can override it.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// Tells the framework which view-model type this view works with. AdventureDungeon casts to
    /// the same type.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(AdventureDungeonViewModel);
        }
    }
    /// <summary>
    /// Casts the bound model on each access. It returns null if no model is bound and throws
    /// InvalidCastException if the model is of another type.
    /// </summary>
    public AdventureDungeonViewModel AdventureDungeon {
        get {
            return ((AdventureDungeonViewModel)(ViewModelObject));
        }
    }
    /// <summary>
    /// Calls base first, then writes every serialized starting value into the model, so inspector
    /// values replace whatever the model held.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var casted = ((AdventureDungeonViewModel)(model));
        casted.ShowOpenOnly = this._ShowOpenOnly;
        casted.DungeonRewardType = this._DungeonRewardType;
        casted.DungeonType = this._DungeonType;
        casted.NextX2EventSchedule = this._NextX2EventSchedule;
        casted.Current2EventSchedule = this._Current2EventSchedule;
        // A null view reference gives a null CurrentDungeon. A view whose model is not a
        // DungeonViewModel also gives null, because of the as cast.
        casted.CurrentDungeon = ((this._CurrentDungeon == null) ? null : (ViewService.FetchViewModel(this._CurrentDungeon) as DungeonViewModel));
        casted.Content = this._Content;
        casted.DifficultyType = this._DifficultyType;
    }
    /// <summary>
    /// Calls base.Bind before any subscription. Each block stands alone, and the order of blocks is
    /// only the order of subscription. BuyX2Event, SetupAdventureDungeon, GoToDungeon,
    /// ChooseDungeonRewardType and ChooseDificultyType get no handler here and are reached only
    /// through the Execute methods.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindShowOpenOnly) {
            // Uses the ShowOpenOnly flag a first time: turning it off removes both this toggle
            // binding and the ShowOpenOnlyChanged subscription further down.
            this.BindToggleToProperty(this._ShowOpenOnlyToggle, AdventureDungeon.ShowOpenOnlyProperty);
        }
        if (this._BindContent) {
            this.BindProperty(AdventureDungeon.ContentProperty, ContentChanged, this._ContentOnlyWhenChanged);
        }
        if (this._BindNextX2EventSchedule) {
            this.BindProperty(AdventureDungeon.NextX2EventScheduleProperty, NextX2EventScheduleChanged, this._NextX2EventScheduleOnlyWhenChanged);
        }
        if (this._BindCurrentDungeon) {
            this.BindProperty(AdventureDungeon.CurrentDungeonProperty, CurrentDungeonChanged, this._CurrentDungeonOnlyWhenChanged);
        }
        if (this._BindLoadDataDungeons) {
            // Command bindings call the Executed handler with the command object, so a handler can
            // read its Sender and Argument.
            this.BindCommandExecuted(AdventureDungeon.LoadDataDungeons, LoadDataDungeonsExecuted);
        }
        if (this._BindDungeonRewardType) {
            this.BindProperty(AdventureDungeon.DungeonRewardTypeProperty, DungeonRewardTypeChanged, this._DungeonRewardTypeOnlyWhenChanged);
        }
        if (this._BindDungeonType) {
            this.BindProperty(AdventureDungeon.DungeonTypeProperty, DungeonTypeChanged, this._DungeonTypeOnlyWhenChanged);
        }
        // Uses the same flag a second time, for the value handler as opposed to the toggle.
        if (this._BindShowOpenOnly) {
            this.BindProperty(AdventureDungeon.ShowOpenOnlyProperty, ShowOpenOnlyChanged, this._ShowOpenOnlyOnlyWhenChanged);
        }
        if (this._BindScrollDungeonToIndex) {
            this.BindCommandExecuted(AdventureDungeon.ScrollDungeonToIndex, ScrollDungeonToIndexExecuted);
        }
        if (this._BindRefreshDungeonOrder) {
            this.BindCommandExecuted(AdventureDungeon.RefreshDungeonOrder, RefreshDungeonOrderExecuted);
        }
        if (this._BindCurrent2EventSchedule) {
            this.BindProperty(AdventureDungeon.Current2EventScheduleProperty, Current2EventScheduleChanged, this._Current2EventScheduleOnlyWhenChanged);
        }
        if (this._BindLoadDungeonsDone) {
            this.BindCommandExecuted(AdventureDungeon.LoadDungeonsDone, LoadDungeonsDoneExecuted);
        }
        if (this._BindDungeons) {
            // Keeps one child view per item in the Dungeons collection, created through
            // DungeonsCreateView, with DungeonsAdded and DungeonsRemoved called as views come and
            // go.
            this.BindToViewCollection(AdventureDungeon.Dungeons, DungeonsCreateView, DungeonsAdded, DungeonsRemoved, this._DungeonsParent, this._DungeonsViewFirst);
        }
        if (this._BindEnemies) {
            this.BindToViewCollection(AdventureDungeon.Enemies, EnemiesCreateView, EnemiesAdded, EnemiesRemoved, this._EnemiesParent, this._EnemiesViewFirst);
        }
        if (this._BindRewards) {
            this.BindToViewCollection(AdventureDungeon.Rewards, RewardsCreateView, RewardsAdded, RewardsRemoved, this._RewardsParent, this._RewardsViewFirst);
        }
        if (this._BindDifficultyType) {
            this.BindProperty(AdventureDungeon.DifficultyTypeProperty, DifficultyTypeChanged, this._DifficultyTypeOnlyWhenChanged);
        }
        if (this._BindOpenDifficultyType) {
            this.BindCommandExecuted(AdventureDungeon.OpenDifficultyType, OpenDifficultyTypeExecuted);
        }
        if (this._BindLoadDungeonDetail) {
            this.BindCommandExecuted(AdventureDungeon.LoadDungeonDetail, LoadDungeonDetailExecuted);
        }
    }
    /// <summary>
    /// All Changed and Executed handlers are empty. Overriding one has an effect only if its _Bind
    /// flag stays true.
    /// </summary>
    public virtual void NextX2EventScheduleChanged(DungeonSchedule arg1) {
    }
    public virtual void CurrentDungeonChanged(DungeonViewModel arg1) {
    }
    public virtual void LoadDataDungeonsExecuted(LoadDataDungeonsCommand command) {
    }
    public virtual void DungeonRewardTypeChanged(DungeonRewardType arg1) {
    }
    public virtual void DungeonTypeChanged(DungeonType arg1) {
    }
    public virtual void ShowOpenOnlyChanged(bool arg1) {
    }
    public virtual void ScrollDungeonToIndexExecuted(ScrollDungeonToIndexCommand command) {
    }
    public virtual void RefreshDungeonOrderExecuted(RefreshDungeonOrderCommand command) {
    }
    public virtual void Current2EventScheduleChanged(DungeonSchedule arg1) {
    }
    public virtual void LoadDungeonsDoneExecuted(LoadDungeonsDoneCommand command) {
    }
    public virtual void ContentChanged(string arg1) {
    }
    /// <summary>
    /// The default factory uses InstantiateView on the item's view model. An override can pick
    /// another view for each dungeon item.
    /// </summary>
    public virtual ViewBase DungeonsCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    public virtual void DungeonsAdded(ViewBase view) {
    }
    public virtual void DungeonsRemoved(ViewBase view) {
    }
    /// <summary>
    /// Same default factory for the Enemies collection.
    /// </summary>
    public virtual ViewBase EnemiesCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    public virtual void EnemiesAdded(ViewBase view) {
    }
    public virtual void EnemiesRemoved(ViewBase view) {
    }
    /// <summary>
    /// Same default factory for the Rewards collection.
    /// </summary>
    public virtual ViewBase RewardsCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    public virtual void RewardsAdded(ViewBase view) {
    }
    public virtual void RewardsRemoved(ViewBase view) {
    }
    public virtual void DifficultyTypeChanged(DifficultyType arg1) {
    }
    public virtual void OpenDifficultyTypeExecuted(OpenDifficultyTypeCommand command) {
    }
    public virtual void LoadDungeonDetailExecuted(LoadDungeonDetailCommand command) {
    }
    /// <summary>
    /// Parameterless Execute methods set only Sender and leave Argument at its default. They go
    /// through AdventureDungeon, so they need a bound model of the right type.
    /// </summary>
    public virtual void ExecuteScrollDungeonToIndex() {
        AdventureDungeon.ScrollDungeonToIndex.OnNext(new ScrollDungeonToIndexCommand() {
            Sender = AdventureDungeon
        });
    }
    /// <summary>
    /// No Executed handler for BuyX2Event is bound in this class, so this view gets no callback for
    /// it.
    /// </summary>
    public virtual void ExecuteBuyX2Event() {
        AdventureDungeon.BuyX2Event.OnNext(new BuyX2EventCommand() {
            Sender = AdventureDungeon
        });
    }
    public virtual void ExecuteSetupAdventureDungeon() {
        AdventureDungeon.SetupAdventureDungeon.OnNext(new SetupAdventureDungeonCommand() {
            Sender = AdventureDungeon
        });
    }
    public virtual void ExecuteRefreshDungeonOrder() {
        AdventureDungeon.RefreshDungeonOrder.OnNext(new RefreshDungeonOrderCommand() {
            Sender = AdventureDungeon
        });
    }
    public virtual void ExecuteLoadDataDungeons() {
        AdventureDungeon.LoadDataDungeons.OnNext(new LoadDataDungeonsCommand() {
            Sender = AdventureDungeon
        });
    }
    public virtual void ExecuteLoadDungeonsDone() {
        AdventureDungeon.LoadDungeonsDone.OnNext(new LoadDungeonsDoneCommand() {
            Sender = AdventureDungeon
        });
    }
    public virtual void ExecuteGoToDungeon() {
        AdventureDungeon.GoToDungeon.OnNext(new GoToDungeonCommand() {
            Sender = AdventureDungeon
        });
    }
    /// <summary>
    /// Sends ChooseDungeonRewardType with only Sender set. No handler for it is bound in this
    /// class.
    /// </summary>
    public virtual void ExecuteChooseDungeonRewardType() {
        AdventureDungeon.ChooseDungeonRewardType.OnNext(new ChooseDungeonRewardTypeCommand() {
            Sender = AdventureDungeon
        });
    }
    public virtual void ExecuteOpenDifficultyType() {
        AdventureDungeon.OpenDifficultyType.OnNext(new OpenDifficultyTypeCommand() {
            Sender = AdventureDungeon
        });
    }
    public virtual void ExecuteChooseDificultyType() {
        AdventureDungeon.ChooseDificultyType.OnNext(new ChooseDificultyTypeCommand() {
            Sender = AdventureDungeon
        });
    }
    public virtual void ExecuteLoadDungeonDetail() {
        AdventureDungeon.LoadDungeonDetail.OnNext(new LoadDungeonDetailCommand() {
            Sender = AdventureDungeon
        });
    }
    /// <summary>
    /// Overload that also sets Argument. For example, ExecuteScrollDungeonToIndex(3f) sends a
    /// ScrollDungeonToIndexCommand with Argument 3, which ScrollDungeonToIndexExecuted receives if
    /// _BindScrollDungeonToIndex is true.
    /// </summary>
    public virtual void ExecuteScrollDungeonToIndex(float arg) {
        AdventureDungeon.ScrollDungeonToIndex.OnNext(new ScrollDungeonToIndexCommand() {
            Sender = AdventureDungeon,
            Argument = arg
        });
    }
    /// <summary>
    /// Passes the ObjectParam as the command's Argument. A null arg is sent as it is.
    /// </summary>
    public virtual void ExecuteSetupAdventureDungeon(ObjectParam arg) {
        AdventureDungeon.SetupAdventureDungeon.OnNext(new SetupAdventureDungeonCommand() {
            Sender = AdventureDungeon,
            Argument = arg
        });
    }
    /// <summary>
    /// Sends the chosen DifficultyType as Argument. Nothing in Bind handles ChooseDificultyType, so
    /// any change is seen only if it reaches DifficultyTypeProperty.
    /// </summary>
    public virtual void ExecuteChooseDificultyType(DifficultyType arg) {
        AdventureDungeon.ChooseDificultyType.OnNext(new ChooseDificultyTypeCommand() {
            Sender = AdventureDungeon,
            Argument = arg
        });
    }
}
