/*
 * Base view that links a LoginRewardMenuViewModel to the scene for the login reward menu.
 * InitializeViewModel copies serialized defaults into the view model and resolves the selected and
 * current day references from their views. Bind subscribes the Days collection twice: once at view
 * model level and once as instantiated child views. It also subscribes the current day, new day
 * flag, reward package and selected day properties, and two reload commands. Subclasses react by
 * overriding the empty virtual handlers, and each subscription can be turned off by its _Bind
 * flag.
 */
using UnityEngine;
using System;
using UniRx;
using uFrame.MVVM.Services;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;

public class  LoginRewardMenuViewBase : uFrame.MVVM.Views.ViewBase
{
    public LoginRewardMenuViewBase()
    {
    }
    
    /// <summary>
    /// Day references are serialized as views; InitializeViewModel converts each one into its
    /// LoginDayViewModel.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _SelectedDay;
    
    [SerializeField, UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public bool _IsNewDay;
    [SerializeField, UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public ViewBase _CurrentDay;
    
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UFGroup("View Model Properties")]
    public MasterLoginReward _RewardPackage;
    
    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(LoginRewardMenuViewModel);
        }
    }
    
    public LoginRewardMenuViewModel LoginRewardMenu
    {
        get
        {
            return ((LoginRewardMenuViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = ((LoginRewardMenuViewModel)(model));
        casted.RewardPackage = this._RewardPackage;
        // An empty reference gives null. FetchViewModel's result is cast with as, so a view whose
        // view model is not a LoginDayViewModel also gives null instead of an exception.
        casted.SelectedDay = this._SelectedDay == null ? null : ViewService.FetchViewModel(this._SelectedDay) as LoginDayViewModel;
        casted.IsNewDay = this._IsNewDay;
        casted.CurrentDay = this._CurrentDay == null ? null : ViewService.FetchViewModel(this._CurrentDay) as LoginDayViewModel;
    }
    
    [SerializeField]
    [UFGroup("CurrentDay")]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentDayonlyWhenChanged")]
    protected bool _CurrentDayOnlyWhenChanged;
    
    [UFGroup("IsNewDay")]
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsNewDayonlyWhenChanged")]
    protected bool _IsNewDayOnlyWhenChanged;
    
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UFGroup("RewardPackage")]
    [UnityEngine.Serialization.FormerlySerializedAs("_RewardPackageonlyWhenChanged")]
    protected bool _RewardPackageOnlyWhenChanged;
    
    [SerializeField]
    [UFGroup("SelectedDay")]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_SelectedDayonlyWhenChanged")]
    protected bool _SelectedDayOnlyWhenChanged;
    
    /// <summary>
    /// Parent transform for the day views that BindToViewCollection creates from Days.
    /// </summary>
    [SerializeField]
    [UFGroup("Days")]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Daysparent")]
    protected Transform _DaysParent;
    
    /// <summary>
    /// Passed as the view-first argument of BindToViewCollection for Days.
    /// </summary>
    [UFGroup("Days")]
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_DaysviewFirst")]
    protected bool _DaysViewFirst;
    
    [UFToggleGroup("CurrentDay")]
    [UnityEngine.HideInInspector]
    public bool _BindCurrentDay = true;
    
    [UFToggleGroup("IsNewDay")]
    [UnityEngine.HideInInspector]
    public bool _BindIsNewDay = true;
    
    [UFToggleGroup("ReloadLoginRewardDone")]
    [UnityEngine.HideInInspector]
    public bool _BindReloadLoginRewardDone = true;
    
    [UFToggleGroup("ReloadLoginRewardMenu")]
    [UnityEngine.HideInInspector]
    public bool _BindReloadLoginRewardMenu = true;
    
    [UFToggleGroup("RewardPackage")]
    [UnityEngine.HideInInspector]
    public bool _BindRewardPackage = true;
    
    [UFToggleGroup("SelectedDay")]
    [UnityEngine.HideInInspector]
    public bool _BindSelectedDay = true;
    [UFToggleGroup("Days")]
    [UnityEngine.HideInInspector]
    public bool _BindDays = true;
    
    public override void Bind()
    {
        base.Bind();

        // Days is bound twice under the same flag. This BindCollection call reports view models to
        // DaysOnAdd and DaysOnRemove, and the BindToViewCollection call further down builds and
        // reports the child views. Turning _BindDays off drops both.
        if ((this._BindDays == true))
        {
            this.BindCollection(this.LoginRewardMenu.Days, (x)=> this.DaysOnAdd(x), (x)=> this.DaysOnRemove(x));
        }

        if ((this._BindCurrentDay == true))
        {
            // CurrentDay and SelectedDay carry LoginDayViewModel values, so their handlers can
            // receive null when no day is set.
            this.BindProperty(this.LoginRewardMenu.CurrentDayProperty, (x)=> this.CurrentDayChanged(x), this._CurrentDayOnlyWhenChanged);
        }

        if ((this._BindIsNewDay == true))
        {
            this.BindProperty(this.LoginRewardMenu.IsNewDayProperty, (x)=> this.IsNewDayChanged(x), this._IsNewDayOnlyWhenChanged);
        }

        if ((this._BindRewardPackage == true))
        {
            this.BindProperty(this.LoginRewardMenu.RewardPackageProperty, (x)=> this.RewardPackageChanged(x), this._RewardPackageOnlyWhenChanged);
        }

        if ((this._BindSelectedDay == true))
        {
            this.BindProperty(this.LoginRewardMenu.SelectedDayProperty, (x)=> this.SelectedDayChanged(x), this._SelectedDayOnlyWhenChanged);
        }

        if ((this._BindDays == true))
        {
            // Views come from DaysCreateView and are placed under _DaysParent. DaysAdded and
            // DaysRemoved receive the views, not the view models.
            this.BindToViewCollection(this.LoginRewardMenu.Days, (x)=> this.DaysCreateView(x)
            , (x)=> this.DaysAdded(x)
            , (x)=> this.DaysRemoved(x)
            , this._DaysParent
            , this._DaysViewFirst);
        }
        
        if ((this._BindReloadLoginRewardDone == true))
        {
            this.BindCommandExecuted(this.LoginRewardMenu.ReloadLoginRewardDone, (command)=> this.ReloadLoginRewardDoneExecuted(command));
        }
        
        if ((this._BindReloadLoginRewardMenu == true))
        {
            this.BindCommandExecuted(this.LoginRewardMenu.ReloadLoginRewardMenu, (command)=> this.ReloadLoginRewardMenuExecuted(command));
        }
    }
    
    public virtual void DaysOnAdd(LoginDayViewModel arg1)
    {
    }
    
    public virtual void DaysOnRemove(LoginDayViewModel arg1)
    {
    }
    
    public virtual void CurrentDayChanged(LoginDayViewModel arg1)
    {
    }
    
    public virtual void IsNewDayChanged(bool arg1)
    {
    }
    
    public virtual void RewardPackageChanged(MasterLoginReward arg1)
    {
    }
    
    public virtual void SelectedDayChanged(LoginDayViewModel arg1)
    {
    }
    
    public virtual ViewBase DaysCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void DaysAdded(ViewBase view)
    {
    }
    
    public virtual void DaysRemoved(ViewBase view)
    {
    }
    
    public virtual void ReloadLoginRewardDoneExecuted(ReloadLoginRewardDoneCommand command)
    {
    }
    
    public virtual void ReloadLoginRewardMenuExecuted(ReloadLoginRewardMenuCommand command)
    {
    }
    
    public virtual void ExecuteReloadLoginRewardMenu()
    {
        // Both Execute methods push a new command with the menu's view model as Sender. With the
        // matching _Bind flag on, the corresponding Executed handler runs.
        LoginRewardMenu.ReloadLoginRewardMenu.OnNext(new ReloadLoginRewardMenuCommand() {Sender=LoginRewardMenu});
    }
    
    public virtual void ExecuteReloadLoginRewardDone()
    {
        LoginRewardMenu.ReloadLoginRewardDone.OnNext(new ReloadLoginRewardDoneCommand() {Sender=LoginRewardMenu});
    }
}
