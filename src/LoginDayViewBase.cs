/*
 * Connects a LoginDayViewModel to a Unity view in both directions. Five serialized values seed the
 * view model in InitializeViewModel. Bind then subscribes empty virtual hooks to five properties
 * and to the HideDayAnimation and ShowDayAnimation commands, and each subscription is guarded by
 * its own _Bind flag. The Execute methods go the other way, publishing new command objects on the
 * view model's signals with the view model as sender. Subclasses react by overriding the hooks and
 * trigger behaviour by calling the Execute methods.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Serialization;

public class LoginDayViewBase : uFrame.MVVM.Views.ViewBase
{
    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public int _Day;

    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public LoginRewardItem _RewardItem;

    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public int _NowDay;

    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public bool _IsSelect;

    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public MasterRewardPackage _Reward;

    /// <summary>
    /// Passed to BindProperty as the only-when-changed argument for IsSelect. FormerlySerializedAs
    /// keeps values stored under the lowercase-'only' name loading here. The same pattern repeats
    /// for Reward, Day, NowDay and RewardItem.
    /// </summary>
    [FormerlySerializedAs("_IsSelectonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("IsSelect"), SerializeField, HideInInspector]
    protected bool _IsSelectOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("IsSelect"), HideInInspector]
    public bool _BindIsSelect = true;

    [FormerlySerializedAs("_RewardonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("Reward"), SerializeField, HideInInspector]
    protected bool _RewardOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("Reward"), HideInInspector]
    public bool _BindReward = true;

    [FormerlySerializedAs("_DayonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("Day"), SerializeField, HideInInspector]
    protected bool _DayOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("Day"), HideInInspector]
    public bool _BindDay = true;

    [FormerlySerializedAs("_NowDayonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("NowDay"), SerializeField, HideInInspector]
    protected bool _NowDayOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("NowDay"), HideInInspector]
    public bool _BindNowDay = true;

    [FormerlySerializedAs("_RewardItemonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("RewardItem"), SerializeField, HideInInspector]
    protected bool _RewardItemOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("RewardItem"), HideInInspector]
    public bool _BindRewardItem = true;

    /// <summary>
    /// The two command toggles have no only-when-changed partner because BindCommandExecuted is
    /// called without such an argument. Clearing one leaves the matching Executed hook unwired.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("HideDayAnimation"), HideInInspector]
    public bool _BindHideDayAnimation = true;

    [uFrame.MVVM.Attributes.UFToggleGroup("ShowDayAnimation"), HideInInspector]
    public bool _BindShowDayAnimation = true;
    public  LoginDayViewBase() { }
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
            return typeof(LoginDayViewModel);
        }
    }
    
    /// <summary>
    /// Cast of ViewModelObject that every Bind and Execute call here goes through. It is null until
    /// a view model is attached and throws InvalidCastException for any other view model type.
    /// </summary>
    public LoginDayViewModel LoginDay {
        get {
            return ((LoginDayViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Runs the base initialization, then writes all five inspector values into the view model,
    /// including the Reward package and RewardItem references, so the view model starts from the
    /// configured state.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        LoginDayViewModel casted = ((LoginDayViewModel)(model));

        casted.Day = this._Day;

        casted.RewardItem = this._RewardItem;

        casted.NowDay = this._NowDay;

        casted.IsSelect = this._IsSelect;

        casted.Reward = this._Reward;
        
    }
    
    
    /// <summary>
    /// The five property bindings come before the two command bindings. SelectThisLoginDay is not
    /// bound here, so this class has no Executed hook for it and only raises it through
    /// ExecuteSelectThisLoginDay.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindIsSelect) {
        uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, LoginDay.IsSelectProperty, IsSelectChanged, _IsSelectOnlyWhenChanged);
        }
        if (_BindReward) {
        uFrame.MVVM.Bindings.ViewBindings.BindProperty<MasterRewardPackage>(this, LoginDay.RewardProperty, RewardChanged, _RewardOnlyWhenChanged);
        }
        if (_BindDay) {
        uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, LoginDay.DayProperty, DayChanged, _DayOnlyWhenChanged);
        }
        if (_BindNowDay) {
        uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, LoginDay.NowDayProperty, NowDayChanged, _NowDayOnlyWhenChanged);
        }
        if (_BindRewardItem) {
        uFrame.MVVM.Bindings.ViewBindings.BindProperty<LoginRewardItem>(this, LoginDay.RewardItemProperty, RewardItemChanged, _RewardItemOnlyWhenChanged);
        }
        if (_BindHideDayAnimation) {
        // Routes commands published on LoginDay.HideDayAnimation to HideDayAnimationExecuted,
        // which does nothing unless a subclass overrides it.
        uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<HideDayAnimationCommand>(this, LoginDay.HideDayAnimation, HideDayAnimationExecuted);
        }
        if (_BindShowDayAnimation) {
        uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<ShowDayAnimationCommand>(this, LoginDay.ShowDayAnimation, ShowDayAnimationExecuted);
        }
    }
    
    /// <summary>
    /// Hook for observing IsSelect change
    /// </summary>
    /// <param name="arg1">Value of the property</param>
    public virtual void IsSelectChanged(bool arg1)
    {
    }
    
    /// <summary>
    /// Hook for observing Reward change
    /// </summary>
    /// <param name="arg1">Value of the property</param>
    public virtual void RewardChanged(MasterRewardPackage arg1)
    {
    }
    
    /// <summary>
    /// Hook for observing Day change
    /// </summary>
    /// <param name="arg1">Value of the property</param>
    public virtual void DayChanged(int arg1)
    {
    }
    
    /// <summary>
    /// Hook for observing NowDay change
    /// </summary>
    /// <param name="arg1">Value of the property</param>
    public virtual void NowDayChanged(int arg1)
    {
    }

    /// <summary>
    /// Hook for observing RewardItem change
    /// </summary>
    /// <param name="arg1">Value of the property</param>
    public virtual void RewardItemChanged(LoginRewardItem arg1)
    {
    }
    
    /// <summary>
    /// Hook for HideDayAnimation command
    /// </summary>
    /// <param name="command">Command instance containing parameters and sender information</param>
    public virtual void HideDayAnimationExecuted(HideDayAnimationCommand command)
    {
    }
    
    /// <summary>
    /// Hook for ShowDayAnimation command
    /// </summary>
    /// <param name="command">Command instance containing parameters and sender information</param>
    public virtual void ShowDayAnimationExecuted(ShowDayAnimationCommand command)
    {
    }

    /// <summary>
    /// Executes the ShowDayAnimation command
    /// </summary>
    public virtual void ExecuteShowDayAnimation() {
        // Builds a fresh command with Sender set to this view's view model and publishes it on the
        // ShowDayAnimation signal. With _BindShowDayAnimation set, this view's own
        // ShowDayAnimationExecuted hook is subscribed to that same signal.
        LoginDay.ShowDayAnimation.OnNext(new ShowDayAnimationCommand() {Sender = LoginDay});
    }
    
    /// <summary>
    /// Executes the HideDayAnimation command
    /// </summary>
    public virtual void ExecuteHideDayAnimation() {
        // Works like ExecuteShowDayAnimation but publishes on the HideDayAnimation signal. It
        // throws NullReferenceException when no view model is attached, because LoginDay is then
        // null.
        LoginDay.HideDayAnimation.OnNext(new HideDayAnimationCommand() {Sender = LoginDay});
    }
    
    /// <summary>
    /// Executes the SelectThisLoginDay command
    /// </summary>
    public virtual void ExecuteSelectThisLoginDay() {
        // Publishes SelectThisLoginDay with this day's view model as Sender, so a handler can tell
        // which day was picked. This class subscribes no hook to that signal.
        LoginDay.SelectThisLoginDay.OnNext(new SelectThisLoginDayCommand() {Sender = LoginDay});
    }
}
