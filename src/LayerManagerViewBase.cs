/*
 * Connects a LayerManagerViewModel to a Unity view in both directions. Inspector fields hold
 * starting values that InitializeViewModel copies into the view model. Bind then subscribes empty
 * virtual handlers to its properties, to the OpenToolTip, CloseToolTip and PreloadCommonScreen
 * commands, and to the Tasks collection. Each subscription is skipped when its _Bind toggle is
 * false, and each property subscription passes its OnlyWhenChanged flag to BindProperty. The
 * Execute methods push new command objects into the view model's command streams with Sender set
 * to the view model, and subclasses override the handlers to react.
 */
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using System;

public partial class LayerManagerViewBase : uFrame.MVVM.Views.ViewBase
{
    #region Inspector Fields
    /// <summary>
    /// Starting value copied into the view model's LocationType by InitializeViewModel; the other
    /// View Model Properties fields below are copied the same way.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public LocationType _LocationType;
    /// <summary>
    /// When false, Bind does not subscribe OpenToolTipExecuted, so that handler never runs,
    /// although ExecuteOpenToolTip still sends commands.
    /// </summary>
    [UFToggleGroup("OpenToolTip")]
    [HideInInspector]
    public bool _BindOpenToolTip = true;
    [UFToggleGroup("CloseToolTip")]
    [HideInInspector]
    public bool _BindCloseToolTip = true;
    /// <summary>
    /// Gates the Tasks collection binding; when false, TasksOnAdd and TasksOnRemove are never
    /// called.
    /// </summary>
    [UFToggleGroup("Tasks")]
    [HideInInspector]
    public bool _BindTasks = true;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _HasSequenceTask;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public Type _CurrentPopup;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public Type _CurrentScreen;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _ScreenCover;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _PopupCover;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public bool _SystemCover;
    /// <summary>
    /// Index values are copied as they are, with no range check, so any int, including a negative
    /// one, reaches the view model.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _SystemCoverIndex;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public int _PopupCoverIndex;
    /// <summary>
    /// Each bound property has a pair of fields: the _Bind toggle decides whether Bind subscribes
    /// the Changed handler at all, and the OnlyWhenChanged flag is passed as BindProperty's third
    /// argument. The same pairing repeats for every property below.
    /// </summary>
    [UFToggleGroup("PopupCoverIndex")]
    [HideInInspector]
    public bool _BindPopupCoverIndex = true;
    /// <summary>
    /// FormerlySerializedAs lets Unity load values saved under the lower-case onlyWhenChanged field
    /// name into this field, so serialized scenes and prefabs keep their setting.
    /// </summary>
    [UFGroup("PopupCoverIndex")]
    [SerializeField]
    [FormerlySerializedAs("_PopupCoverIndexonlyWhenChanged")]
    [HideInInspector]
    protected bool _PopupCoverIndexOnlyWhenChanged;
    [UFToggleGroup("LocationType")]
    [HideInInspector]
    public bool _BindLocationType = true;
    [UFGroup("LocationType")]
    [SerializeField]
    [FormerlySerializedAs("_LocationTypeonlyWhenChanged")]
    [HideInInspector]
    protected bool _LocationTypeOnlyWhenChanged;
    /// <summary>
    /// Gates only the PreloadCommonScreenExecuted subscription; both ExecutePreloadCommonScreen
    /// overloads still send commands when this is false.
    /// </summary>
    [UFToggleGroup("PreloadCommonScreen")]
    [HideInInspector]
    public bool _BindPreloadCommonScreen = true;
    [UFToggleGroup("HasSequenceTask")]
    [HideInInspector]
    public bool _BindHasSequenceTask = true;
    [UFGroup("HasSequenceTask")]
    [SerializeField]
    [FormerlySerializedAs("_HasSequenceTaskonlyWhenChanged")]
    [HideInInspector]
    protected bool _HasSequenceTaskOnlyWhenChanged;
    [UFToggleGroup("SystemCoverIndex")]
    [HideInInspector]
    public bool _BindSystemCoverIndex = true;
    [UFGroup("SystemCoverIndex")]
    [SerializeField]
    [FormerlySerializedAs("_SystemCoverIndexonlyWhenChanged")]
    [HideInInspector]
    protected bool _SystemCoverIndexOnlyWhenChanged;
    [UFToggleGroup("CurrentScreen")]
    [HideInInspector]
    public bool _BindCurrentScreen = true;
    [UFGroup("CurrentScreen")]
    [SerializeField]
    [FormerlySerializedAs("_CurrentScreenonlyWhenChanged")]
    [HideInInspector]
    protected bool _CurrentScreenOnlyWhenChanged;
    [UFToggleGroup("CurrentPopup")]
    [HideInInspector]
    public bool _BindCurrentPopup = true;
    [UFGroup("CurrentPopup")]
    [SerializeField]
    [FormerlySerializedAs("_CurrentPopuponlyWhenChanged")]
    [HideInInspector]
    protected bool _CurrentPopupOnlyWhenChanged;
    [UFToggleGroup("ScreenCover")]
    [HideInInspector]
    public bool _BindScreenCover = true;
    [UFGroup("ScreenCover")]
    [SerializeField]
    [FormerlySerializedAs("_ScreenCoveronlyWhenChanged")]
    [HideInInspector]
    protected bool _ScreenCoverOnlyWhenChanged;
    [UFToggleGroup("PopupCover")]
    [HideInInspector]
    public bool _BindPopupCover = true;
    [UFGroup("PopupCover")]
    [SerializeField]
    [FormerlySerializedAs("_PopupCoveronlyWhenChanged")]
    [HideInInspector]
    protected bool _PopupCoverOnlyWhenChanged;
    [UFToggleGroup("SystemCover")]
    [HideInInspector]
    public bool _BindSystemCover = true;
    [UFGroup("SystemCover")]
    [SerializeField]
    [FormerlySerializedAs("_SystemCoveronlyWhenChanged")]
    [HideInInspector]
    protected bool _SystemCoverOnlyWhenChanged;
    #endregion

    /// <summary>
    /// Default identifier for the LayerManager screen.  This screen can be identified by this unqiue identifier.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            // Fixed string, unlike the popup and layer views above, which return
            // base.DefaultIdentifier; every instance of this class reports the same identifier.
            return "LayerManager";
        }
    }
    /// <summary>
    /// The type of the ViewModel objects that this View can bind to.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof (LayerManagerViewModel);
        }
    }
    /// <summary>
    /// The ViewModel which this View is controlling
    /// </summary>
    public LayerManagerViewModel LayerManager
    {
        get
        {
            // The cast returns null before any model is set, and throws InvalidCastException if a
            // model of another type was assigned.
            return (LayerManagerViewModel)ViewModelObject;
        }
    }
    /// <summary>
    /// A ViewModel is being set on the view, allow the view to set any additional properties on the ViewModel before it's bound.
    /// </summary>
    /// <param name="model">The ViewModel that was just created, or assigned to the View</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        // The base call comes before the copies, so for these nine properties the inspector values
        // are the ones left on the model.
        base.InitializeViewModel(model);
        // Throws InvalidCastException if model is not a LayerManagerViewModel; a null model passes
        // the cast and then fails on the first assignment with NullReferenceException.
        var concreteModel = (LayerManagerViewModel)model;
        concreteModel.LocationType = _LocationType;
        concreteModel.HasSequenceTask = _HasSequenceTask;
        concreteModel.CurrentPopup = _CurrentPopup;
        concreteModel.CurrentScreen = _CurrentScreen;
        concreteModel.ScreenCover = _ScreenCover;
        concreteModel.PopupCover = _PopupCover;
        concreteModel.SystemCover = _SystemCover;
        concreteModel.SystemCoverIndex = _SystemCoverIndex;
        // Example: with _PopupCoverIndex set to 3 in the inspector, PopupCoverIndex is 3 before
        // Bind runs.
        concreteModel.PopupCoverIndex = _PopupCoverIndex;
    }
    /// <summary>
    /// Called when the View is being bound to its ViewModel.  You should bind all of the View's behaviors here.
    /// </summary>
    public override void Bind()
    {
        // Base binding runs first; each block below then subscribes one handler, in this order,
        // only if its toggle is true.
        base.Bind();
        if (_BindOpenToolTip)
        {
            this.BindCommandExecuted(LayerManager.OpenToolTip, OpenToolTipExecuted);
         }
        if (_BindCloseToolTip)
        {
            this.BindCommandExecuted(LayerManager.CloseToolTip, CloseToolTipExecuted);
         }
        if (_BindTasks)
        {
            // TasksOnAdd receives each LayerCommand added to Tasks, and TasksOnRemove receives
            // each one removed.
            this.BindCollection(LayerManager.Tasks, TasksOnAdd, TasksOnRemove);
         }
        if (_BindPopupCoverIndex)
        {
            // _PopupCoverIndexOnlyWhenChanged defaults to false, so false is passed here unless it
            // is set in the inspector.
            this.BindProperty(LayerManager.PopupCoverIndexProperty, PopupCoverIndexChanged, _PopupCoverIndexOnlyWhenChanged);
         }
        if (_BindLocationType)
        {
            this.BindProperty(LayerManager.LocationTypeProperty, LocationTypeChanged, _LocationTypeOnlyWhenChanged);
         }
        if (_BindPreloadCommonScreen)
        {
            this.BindCommandExecuted(LayerManager.PreloadCommonScreen, PreloadCommonScreenExecuted);
         }
        if (_BindHasSequenceTask)
        {
            this.BindProperty(LayerManager.HasSequenceTaskProperty, HasSequenceTaskChanged, _HasSequenceTaskOnlyWhenChanged);
         }
        if (_BindSystemCoverIndex)
        {
            this.BindProperty(LayerManager.SystemCoverIndexProperty, SystemCoverIndexChanged, _SystemCoverIndexOnlyWhenChanged);
         }
        if (_BindCurrentScreen)
        {
            this.BindProperty(LayerManager.CurrentScreenProperty, CurrentScreenChanged, _CurrentScreenOnlyWhenChanged);
         }
        if (_BindCurrentPopup)
        {
            this.BindProperty(LayerManager.CurrentPopupProperty, CurrentPopupChanged, _CurrentPopupOnlyWhenChanged);
         }
        if (_BindScreenCover)
        {
            this.BindProperty(LayerManager.ScreenCoverProperty, ScreenCoverChanged, _ScreenCoverOnlyWhenChanged);
         }
        if (_BindPopupCover)
        {
            this.BindProperty(LayerManager.PopupCoverProperty, PopupCoverChanged, _PopupCoverOnlyWhenChanged);
         }
        if (_BindSystemCover)
        {
            this.BindProperty(LayerManager.SystemCoverProperty, SystemCoverChanged, _SystemCoverOnlyWhenChanged);
         }
    }
    /// <summary>
    /// Empty hook, called with each OpenToolTip command the view model executes while the binding
    /// is active.
    /// </summary>
    public virtual void OpenToolTipExecuted(OpenToolTipCommand command)
    {
    }
    public virtual void CloseToolTipExecuted(CloseToolTipCommand command)
    {
    }
    /// <summary>
    /// Receives each LayerCommand added to Tasks; does nothing unless overridden.
    /// </summary>
    public virtual void TasksOnAdd(LayerCommand arg1)
    {
    }
    public virtual void TasksOnRemove(LayerCommand arg1)
    {
    }
    public virtual void PopupCoverIndexChanged(int arg1)
    {
    }
    public virtual void LocationTypeChanged(LocationType arg1)
    {
    }
    public virtual void PreloadCommonScreenExecuted(PreloadCommonScreenCommand command)
    {
    }
    public virtual void HasSequenceTaskChanged(bool arg1)
    {
    }
    public virtual void SystemCoverIndexChanged(int arg1)
    {
    }
    public virtual void CurrentScreenChanged(Type arg1)
    {
    }
    public virtual void CurrentPopupChanged(Type arg1)
    {
    }
    public virtual void ScreenCoverChanged(bool arg1)
    {
    }
    public virtual void PopupCoverChanged(bool arg1)
    {
    }
    public virtual void SystemCoverChanged(bool arg1)
    {
    }
    /// <summary>
    /// Sends a command with only Sender set; every other field of the command keeps its default.
    /// </summary>
    public virtual void ExecuteCloseToolTip()
    {
        LayerManager.CloseToolTip.OnNext(new CloseToolTipCommand(){Sender = LayerManager,});
    }
    public virtual void ExecuteOpenToolTip()
    {
        LayerManager.OpenToolTip.OnNext(new OpenToolTipCommand(){Sender = LayerManager,});
    }
    /// <summary>
    /// ProcessScheduleTasks and ClickBackLayer have no bind toggle or handler in this class, so
    /// these two methods only send commands.
    /// </summary>
    public virtual void ExecuteProcessScheduleTasks()
    {
        LayerManager.ProcessScheduleTasks.OnNext(new ProcessScheduleTasksCommand(){Sender = LayerManager,});
    }
    public virtual void ExecutePreloadCommonScreen()
    {
        LayerManager.PreloadCommonScreen.OnNext(new PreloadCommonScreenCommand(){Sender = LayerManager,});
    }
    public virtual void ExecuteClickBackLayer()
    {
        LayerManager.ClickBackLayer.OnNext(new ClickBackLayerCommand(){Sender = LayerManager,});
    }
    /// <summary>
    /// Attaches the given view model as Argument; the parameterless overload leaves Argument at its
    /// default.
    /// </summary>
    public virtual void ExecutePreloadCommonScreen(ViewModel arg)
    {
        LayerManager.PreloadCommonScreen.OnNext(new PreloadCommonScreenCommand(){Sender = LayerManager,Argument = arg,});
    }
}
