/*
 * Connects a HomeManagerViewModel to a Unity view. InitializeViewModel copies inspector-set values
 * into the model and resolves the three child view fields to their own view models. Bind then
 * subscribes empty virtual handlers to four commands and four properties, each only when its _Bind
 * flag is on. The Execute methods work the other way: each pushes a fresh command, carrying the
 * model as Sender, into the matching command stream. Bindings and Execute methods all reach the
 * model through the HomeManager property, which casts ViewModelObject on every read, so it needs a
 * model already attached.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HomeManagerViewBase : ViewBase {
    /// <summary>
    /// The View Model Properties fields are read only in InitializeViewModel in this class, so
    /// editing them after the model is set up does not reach it here.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public  bool _HasSequenceTask;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public  LocationType _LocationType;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public  System.Type _ScreenType;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public  ViewBase _MenuBar;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public  ViewBase _HomePage;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public  ViewBase _MailText;
    
    /// <summary>
    /// Each OnlyWhenChanged flag is handed to BindProperty as the third argument for its property.
    /// FormerlySerializedAs keeps values that were saved under the older lowercase field name.
    /// </summary>
    [FormerlySerializedAs("_HasSequenceTaskonlyWhenChanged")]
    [SerializeField]
    [UFGroup("HasSequenceTask")]
    [HideInInspector]
    protected bool _HasSequenceTaskOnlyWhenChanged;
    [FormerlySerializedAs("_MailTextonlyWhenChanged")]
    [SerializeField]
    [UFGroup("MailText")]
    [HideInInspector]
    protected bool _MailTextOnlyWhenChanged;
    [FormerlySerializedAs("_HomePageonlyWhenChanged")]
    [SerializeField]
    [UFGroup("HomePage")]
    [HideInInspector]
    protected bool _HomePageOnlyWhenChanged;
    [FormerlySerializedAs("_MenuBaronlyWhenChanged")]
    [SerializeField]
    [UFGroup("MenuBar")]
    [HideInInspector]
    protected bool _MenuBarOnlyWhenChanged;
    
    // Events
    [UFToggleGroup("LoadHomeEnd")]
    [HideInInspector]
    public bool _BindLoadHomeEnd = true;
    
    /// <summary>
    /// The _Bind flags default to true. Clearing one in the inspector skips that subscription in
    /// Bind, so this view never calls the matching handler below.
    /// </summary>
    [UFToggleGroup("HasSequenceTask")]
    [HideInInspector]
    public bool _BindHasSequenceTask = true;
    
    [UFToggleGroup("LoadHome")]
    [HideInInspector]
    public bool _BindLoadHome = true;
    
    [UFToggleGroup("MailText")]
    [HideInInspector]
    public bool _BindMailText = true;
    
    [UFToggleGroup("HomePage")]
    [HideInInspector]
    public bool _BindHomePage = true;
    
    [UFToggleGroup("ToggleColorCamera")]
    [HideInInspector]
    public bool _BindToggleColorCamera = true;
    
    [UFToggleGroup("MenuBar")]
    [HideInInspector]
    public bool _BindMenuBar = true;
    
    [UFToggleGroup("UnLoadHome")]
    [HideInInspector]
    public bool _BindUnLoadHome = true;
    
    /// <summary>
    /// Returns a fixed identifier instead of deferring to the base, unlike the other views in this
    /// document.
    /// </summary>
    public override string DefaultIdentifier {
        get { return "HomeManager"; }
        }
    
    public override Type ViewModelType {
        get { return typeof(HomeManagerViewModel) ; }
    }
    
    /// <summary>
    /// A direct cast, so a model of another type throws InvalidCastException and no model yields
    /// null.
    /// </summary>
    public HomeManagerViewModel HomeManager
    {
        get { return ((HomeManagerViewModel)(base.ViewModelObject)); }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        HomeManagerViewModel viewModel = ((HomeManagerViewModel)(model));
        // Values are copied once, at initialization, and are not kept in sync afterwards by this
        // class.
        viewModel.HasSequenceTask = _HasSequenceTask;
        viewModel.LocationType = _LocationType;
        viewModel.ScreenType = _ScreenType;
        // A null field leaves the property null. The as cast gives null instead of throwing when
        // the fetched model is of another type.
        viewModel.MenuBar = _MenuBar == null ? null : ViewService.FetchViewModel(_MenuBar) as MenuBarViewModel;
        viewModel.HomePage = _HomePage == null ? null : ViewService.FetchViewModel(_HomePage) as HomePageViewModel;
        viewModel.MailText = _MailText == null ? null : ViewService.FetchViewModel(_MailText) as MailTextViewModel;
    }
    
    public override void Bind() {
        // base.Bind runs before any subscription below.
        base.Bind();
        if (_BindLoadHomeEnd) {
            this.BindCommandExecuted(HomeManager.LoadHomeEnd, LoadHomeEndExecuted);
        }


        if (_BindHasSequenceTask) {
            // Property bindings pass the OnlyWhenChanged flag from the same inspector group.
            this.BindProperty(HomeManager.HasSequenceTaskProperty, HasSequenceTaskChanged, _HasSequenceTaskOnlyWhenChanged);
        }


        if (_BindLoadHome) {
            this.BindCommandExecuted(HomeManager.LoadHome, LoadHomeExecuted);
        }


        if (_BindMailText) {
            this.BindProperty(HomeManager.MailTextProperty, MailTextChanged, _MailTextOnlyWhenChanged);
        }


        if (_BindHomePage) {
            this.BindProperty(HomeManager.HomePageProperty, HomePageChanged, _HomePageOnlyWhenChanged);
        }


        if (_BindToggleColorCamera) {
            this.BindCommandExecuted(HomeManager.ToggleColorCamera, ToggleColorCameraExecuted);
        }


        if (_BindMenuBar) {
            this.BindProperty(HomeManager.MenuBarProperty, MenuBarChanged, _MenuBarOnlyWhenChanged);
        }


        if (_BindUnLoadHome) {
            this.BindCommandExecuted(HomeManager.UnLoadHome, UnLoadHomeExecuted);
        }


    }
    // Command Methods
    public virtual void LoadHomeEndExecuted(LoadHomeEndCommand command) {
    }
    
    
    // Property Changed Methods
    
    public virtual void HasSequenceTaskChanged(bool arg1) {
    }
    
    // Command Methods
    public virtual void LoadHomeExecuted(LoadHomeCommand command) {
    }
    
    
    // Property Changed Methods
    
    public virtual void MailTextChanged(MailTextViewModel arg1) {
    }
    
    /// <summary>
    /// Property handlers receive the new value. Like the command handlers they are empty here, so a
    /// bound handler does nothing unless a subclass overrides it.
    /// </summary>
    public virtual void HomePageChanged(HomePageViewModel arg1) {
    }
    
    // Command Methods
    public virtual void ToggleColorCameraExecuted(ToggleColorCameraCommand command) {
    }
    
    
    // Property Changed Methods
    
    public virtual void MenuBarChanged(MenuBarViewModel arg1) {
    }
    
    // Command Methods
    public virtual void UnLoadHomeExecuted(UnLoadHomeCommand command) {
    }
    
    // Execute Methods
    public virtual void ExecuteLoadHome() {
        // The command is created fresh for each call and pushed with OnNext. When _BindLoadHome is
        // set, LoadHomeExecuted is one of its subscribers.
        HomeManager.LoadHome.OnNext(new LoadHomeCommand() {
            Sender = HomeManager,
        });
    }
    
    public virtual void ExecuteUnloadHomeDone() {
        // Bind attaches no handler to UnloadHomeDone in this class, nor to LoadHomeDone below;
        // they are only pushed from here.
        HomeManager.UnloadHomeDone.OnNext(new UnloadHomeDoneCommand() {
            Sender = HomeManager,
        });
    }
    
    public virtual void ExecuteUnLoadHome() {
        HomeManager.UnLoadHome.OnNext(new UnLoadHomeCommand() {
            Sender = HomeManager,
        });
    }
    
    public virtual void ExecuteLoadHomeEnd() {
        HomeManager.LoadHomeEnd.OnNext(new LoadHomeEndCommand() {
            Sender = HomeManager,
        });
    }
    
    public virtual void ExecuteToggleColorCamera() {
        // This form leaves Argument at its default. The overload below fills it in.
        HomeManager.ToggleColorCamera.OnNext(new ToggleColorCameraCommand() {
            Sender = HomeManager,
        });
    }
    
    public virtual void ExecuteLoadHomeDone() {
        HomeManager.LoadHomeDone.OnNext(new LoadHomeDoneCommand() {
            Sender = HomeManager,
        });
    }
    
    /// <summary>
    /// Uses the same ToggleColorCamera stream as the parameterless form, but sets Argument from
    /// arg.
    /// </summary>
    public virtual void ExecuteToggleColorCamera(bool arg) {
        HomeManager.ToggleColorCamera.OnNext(new ToggleColorCameraCommand() {
            Sender = HomeManager,
            Argument = arg,
        });
    }
}
