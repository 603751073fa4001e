/*
 * Lets a Unity component show and feed a DungeonViewModel. Values set in the inspector are copied
 * into the view model by InitializeViewModel. Bind then subscribes handlers to the view model's
 * properties. Each subscription can be switched off with its _Bind flag, and each handler
 * subscription also receives its OnlyWhenChanged flag. The handlers are empty virtual methods that
 * a subclass or the other half of this partial class overrides. ExecuteSelectDungeon sends a
 * SelectDungeonCommand back through the view model.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class DungeonViewBase : ViewBase {
    /// <summary>
    /// Starting values for the view model, hidden from the inspector and grouped under one heading.
    /// InitializeViewModel copies them across. _RewardPackage and _UserDungeon are only copied this
    /// way, because Bind subscribes nothing to those two properties.
    /// </summary>
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _Name;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public float _TimeRatio;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public long _Time;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public int _Index;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public long _Image;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public DungeonRewardType _RewardType;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _Description;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public string _Content;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public MasterRewardPackage _RewardPackage;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public bool _IsSelected;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public UserDungeon _UserDungeon;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public DungeonSchedule _DungeonSchedule;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("View Model Properties")] public bool _IsOpening;
    /// <summary>
    /// Passed as the last argument to the Time subscription in Bind, and false by default.
    /// FormerlySerializedAs lets data saved under the field name _TimeonlyWhenChanged load into
    /// this field. The other OnlyWhenChanged fields below follow the same pattern for their own
    /// property.
    /// </summary>
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("Time"), UnityEngine.Serialization.FormerlySerializedAs("_TimeonlyWhenChanged")] protected bool _TimeOnlyWhenChanged = false;
    /// <summary>
    /// When false, Bind skips the Time subscription entirely, so TimeChanged is never called. It is
    /// public, so Unity serializes it without SerializeField. It defaults to true, like every _Bind
    /// flag here.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("Time"), HideInInspector] public bool _BindTime = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("DungeonSchedule"), UnityEngine.Serialization.FormerlySerializedAs("_DungeonScheduleonlyWhenChanged")] protected bool _DungeonScheduleOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("DungeonSchedule"), HideInInspector] public bool _BindDungeonSchedule = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("RewardType"), UnityEngine.Serialization.FormerlySerializedAs("_RewardTypeonlyWhenChanged")] protected bool _RewardTypeOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("RewardType"), HideInInspector] public bool _BindRewardType = true;
    /// <summary>
    /// The slider that Bind ties to TimeRatioProperty. Bind passes it as is, with no null check,
    /// when _BindTimeRatio is true.
    /// </summary>
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("TimeRatio"), UnityEngine.Serialization.FormerlySerializedAs("_TimeRatioslider")] protected UnityEngine.UI.Slider _TimeRatioSlider;
    [uFrame.MVVM.Attributes.UFToggleGroup("TimeRatio"), HideInInspector] public bool _BindTimeRatio = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("Image"), UnityEngine.Serialization.FormerlySerializedAs("_ImageonlyWhenChanged")] protected bool _ImageOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("Image"), HideInInspector] public bool _BindImage = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("Name"), UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")] protected bool _NameOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("Name"), HideInInspector] public bool _BindName = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("Index"), UnityEngine.Serialization.FormerlySerializedAs("_IndexonlyWhenChanged")] protected bool _IndexOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("Index"), HideInInspector] public bool _BindIndex = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("Description"), UnityEngine.Serialization.FormerlySerializedAs("_DescriptiononlyWhenChanged")] protected bool _DescriptionOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("Description"), HideInInspector] public bool _BindDescription = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("Content"), UnityEngine.Serialization.FormerlySerializedAs("_ContentonlyWhenChanged")] protected bool _ContentOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("Content"), HideInInspector] public bool _BindContent = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("IsSelected"), UnityEngine.Serialization.FormerlySerializedAs("_IsSelectedonlyWhenChanged")] protected bool _IsSelectedOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("IsSelected"), HideInInspector] public bool _BindIsSelected = true;
    [SerializeField, HideInInspector, uFrame.MVVM.Attributes.UFGroup("IsOpening"), UnityEngine.Serialization.FormerlySerializedAs("_IsOpeningonlyWhenChanged")] protected bool _IsOpeningOnlyWhenChanged = false;
    [uFrame.MVVM.Attributes.UFToggleGroup("IsOpening"), HideInInspector] public bool _BindIsOpening = true;


    /// <summary>
    /// Adds nothing and returns the base value unchanged, leaving a place to supply a different
    /// identifier.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// The view model type for this type is DungeonViewModel
    /// </summary>
    public override System.Type ViewModelType {
        // Must stay in step with the casts in Dungeon and InitializeViewModel, which both assume a
        // DungeonViewModel.
        get {
            return typeof(DungeonViewModel);
        }
    }

    /// <summary>
    /// The view model for this instance
    /// </summary>
    public DungeonViewModel Dungeon {
        get {
            // Explicit cast of the base view model object. It yields null when no view model is
            // set, and throws InvalidCastException if a view model of another type was assigned.
            return (DungeonViewModel)ViewModelObject;
        }
    }

    /// <summary>
    /// Runs base initialization first, then overwrites all thirteen view model properties with the
    /// inspector values.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // The cast fails for any model that is not a DungeonViewModel, matching what ViewModelType
        // reports.
        var viewModel = (DungeonViewModel)model;
        viewModel.Name = this._Name;
        viewModel.TimeRatio = this._TimeRatio;
        viewModel.Time = this._Time;
        viewModel.Index = this._Index;
        viewModel.Image = this._Image;
        viewModel.RewardType = this._RewardType;
        viewModel.Description = this._Description;
        viewModel.Content = this._Content;
        viewModel.RewardPackage = this._RewardPackage;
        viewModel.IsSelected = this._IsSelected;
        viewModel.UserDungeon = this._UserDungeon;
        viewModel.DungeonSchedule = this._DungeonSchedule;
        viewModel.IsOpening = this._IsOpening;
    }
    
    /// <summary>
    /// Bind override auto generated by uFrame 
    /// </summary>
    public override void Bind() {
        // Base binding runs before the property subscriptions. Each block reads Dungeon, so a
        // missing view model throws a NullReferenceException at the first enabled binding.
        base.Bind();
        if (_BindTime) {
            // Passes TimeChanged as a method group, so an override in a subclass is the one that
            // receives updates.
            ViewBindings.BindProperty(this, Dungeon.TimeProperty, TimeChanged, _TimeOnlyWhenChanged);
        }
        if (_BindDungeonSchedule) {
            // Binds the DungeonSchedule property, as the Time block does.
            ViewBindings.BindProperty(this, Dungeon.DungeonScheduleProperty, DungeonScheduleChanged, _DungeonScheduleOnlyWhenChanged);
        }
        if (_BindRewardType) {
            // Binds the RewardType property, as the Time block does.
            ViewBindings.BindProperty(this, Dungeon.RewardTypeProperty, RewardTypeChanged, _RewardTypeOnlyWhenChanged);
        }
        if (_BindTimeRatio) {
            // TimeRatio goes through the slider helper rather than a handler, so it has no
            // TimeRatioChanged method and no OnlyWhenChanged flag.
            this.BindSliderToProperty(_TimeRatioSlider, Dungeon.TimeRatioProperty);
        }
        if (_BindImage) {
            // Image carries a long, like Time, and is bound the same way.
            ViewBindings.BindProperty(this, Dungeon.ImageProperty, ImageChanged, _ImageOnlyWhenChanged);
        }
        if (_BindName) {
            // Binds the Name property, as the Time block does.
            ViewBindings.BindProperty(this, Dungeon.NameProperty, NameChanged, _NameOnlyWhenChanged);
        }
        if (_BindIndex) {
            // Binds the Index property, as the Time block does.
            ViewBindings.BindProperty(this, Dungeon.IndexProperty, IndexChanged, _IndexOnlyWhenChanged);
        }
        if (_BindDescription) {
            // Binds the Description property, as the Time block does.
            ViewBindings.BindProperty(this, Dungeon.DescriptionProperty, DescriptionChanged, _DescriptionOnlyWhenChanged);
        }
        if (_BindContent) {
            // Binds the Content property, as the Time block does.
            ViewBindings.BindProperty(this, Dungeon.ContentProperty, ContentChanged, _ContentOnlyWhenChanged);
        }
        if (_BindIsSelected) {
            // Binds the IsSelected property, as the Time block does.
            ViewBindings.BindProperty(this, Dungeon.IsSelectedProperty, IsSelectedChanged, _IsSelectedOnlyWhenChanged);
        }
        if (_BindIsOpening) {
            // Binds the IsOpening property, as the Time block does.
            ViewBindings.BindProperty(this, Dungeon.IsOpeningProperty, IsOpeningChanged, _IsOpeningOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Method invoked when the Time changes
    /// </summary>
    public virtual void TimeChanged(long arg1) {
    }
    /// <summary>
    /// Method invoked when the DungeonSchedule changes
    /// </summary>
    public virtual void DungeonScheduleChanged(DungeonSchedule arg1) {
    }
    /// <summary>
    /// Method invoked when the RewardType changes
    /// </summary>
    public virtual void RewardTypeChanged(DungeonRewardType arg1) {
    }
    /// <summary>
    /// Method invoked when the Image changes
    /// </summary>
    public virtual void ImageChanged(long arg1) {
    }
    /// <summary>
    /// Method invoked when the Name changes
    /// </summary>
    public virtual void NameChanged(string arg1) {
    }
    /// <summary>
    /// Method invoked when the Index changes
    /// </summary>
    public virtual void IndexChanged(int arg1) {
    }
    /// <summary>
    /// Method invoked when the Description changes
    /// </summary>
    public virtual void DescriptionChanged(string arg1) {
    }
    /// <summary>
    /// Method invoked when the Content changes
    /// </summary>
    public virtual void ContentChanged(string arg1) {
    }
    /// <summary>
    /// Method invoked when the IsSelected changes
    /// </summary>
    public virtual void IsSelectedChanged(bool arg1) {
    }
    /// <summary>
    /// Method invoked when the IsOpening changes
    /// </summary>
    public virtual void IsOpeningChanged(bool arg1) {
    }

    /// <summary>
    /// Builds a SelectDungeonCommand whose Sender is this view's current view model, then pushes it
    /// with OnNext to whatever is subscribed to SelectDungeon. Calling it before a view model is
    /// set throws, because Dungeon is null.
    /// </summary>
    public  virtual void ExecuteSelectDungeon() {
        Dungeon.SelectDungeon.OnNext(new SelectDungeonCommand(){Sender = Dungeon});
    }
}
