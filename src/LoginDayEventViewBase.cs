/*
 * Links a LoginDayEventViewModel to a Unity view. Three serialized inspector values (day, reward
 * item and today flag) seed the view model when it is initialized. Bind then subscribes the empty
 * virtual hooks at the bottom to the matching view model properties. Each property has a pair of
 * inspector flags: one decides whether the subscription is made at all, and the other is passed to
 * BindProperty as its only-when-changed argument. Subclasses receive updates by overriding the
 * hooks, because the base hooks do nothing.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Serialization;

public class LoginDayEventViewBase : uFrame.MVVM.Views.ViewBase
{
    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public int _Day;

    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public LoginRewardItem _rewardItem;

    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public bool _IsTodayReward;

    /// <summary>
    /// FormerlySerializedAs lets Unity load a value stored under the lowercase-'only' field name
    /// into this field, so scenes and prefabs that hold that name keep their setting.
    /// </summary>
    [FormerlySerializedAs("_IsTodayRewardonlyWhenChanged")]
    [SerializeField, HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("IsTodayReward")]
    protected bool _IsTodayRewardOnlyWhenChanged;
    /// <summary>
    /// Defaults to true. When it is cleared in the inspector, Bind skips the IsTodayReward
    /// subscription, so IsTodayRewardChanged is not wired to the view model.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("IsTodayReward"), HideInInspector]
    public bool _BindIsTodayReward = true;

    [FormerlySerializedAs("_rewardItemonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("rewardItem"), SerializeField, HideInInspector]
    protected bool _rewardItemOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("rewardItem"), HideInInspector]
    public bool _BindrewardItem = true;

    [FormerlySerializedAs("_DayonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("Day"), SerializeField, HideInInspector]
    protected bool _DayOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("Day"), HideInInspector]
    public bool _BindDay = true;
    public  LoginDayEventViewBase() { }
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
            return typeof(LoginDayEventViewModel);
        }
    }
    
    /// <summary>
    /// Casts the untyped ViewModelObject. It returns null while no view model is attached and
    /// throws InvalidCastException if a view model of another type is attached.
    /// </summary>
    public LoginDayEventViewModel LoginDayEvent {
        get {
            return ((LoginDayEventViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Runs the base initialization first, then copies the inspector values into the view model.
    /// For example, an inspector _Day of 3 makes casted.Day 3.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        LoginDayEventViewModel casted = ((LoginDayEventViewModel)(model));

        casted.Day = this._Day;

        casted.rewardItem = this._rewardItem;

        casted.IsTodayReward = this._IsTodayReward;
        
    }
    
    
    /// <summary>
    /// Reads LoginDayEvent for each enabled binding, so a view model must already be attached.
    /// Otherwise reading its property objects throws NullReferenceException.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindIsTodayReward) {
        uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, LoginDayEvent.IsTodayRewardProperty, IsTodayRewardChanged, _IsTodayRewardOnlyWhenChanged);
        }
        if (_BindrewardItem) {
        uFrame.MVVM.Bindings.ViewBindings.BindProperty<LoginRewardItem>(this, LoginDayEvent.rewardItemProperty, rewardItemChanged, _rewardItemOnlyWhenChanged);
        }
        if (_BindDay) {
        uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, LoginDayEvent.DayProperty, DayChanged, _DayOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Hook for observing IsTodayReward change
    /// </summary>
    /// <param name="arg1">Value of the property</param>
    public virtual void IsTodayRewardChanged(bool arg1)
    {
    }
    
    /// <summary>
    /// Hook for observing rewardItem change
    /// </summary>
    /// <param name="arg1">Value of the property</param>
    public virtual void rewardItemChanged(LoginRewardItem arg1)
    {
    }
    
    /// <summary>
    /// Hook for observing Day change
    /// </summary>
    /// <param name="arg1">Value of the property</param>
    public virtual void DayChanged(int arg1)
    {
    }
}
