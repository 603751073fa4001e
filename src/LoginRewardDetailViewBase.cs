/*
 * Base view for a login reward detail entry, bound to a LoginRewardDetailViewModel.
 * InitializeViewModel seeds Day and RewardItem from serialized fields. Bind then subscribes
 * DayChanged and RewardItemChanged to the matching view model properties unless their _Bind flags
 * are off. Subclasses override the two empty handlers to update the display.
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

public class  LoginRewardDetailViewBase : uFrame.MVVM.Views.ViewBase
{
    public LoginRewardDetailViewBase()
    {
    }
    
    /// <summary>
    /// Inspector default copied into the view model's Day before binding. It is an int, so an unset
    /// field gives day 0.
    /// </summary>
    [SerializeField, UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector]
    public int _Day;
    
    [SerializeField]
    [UnityEngine.HideInInspector, UFGroup("View Model Properties")]
    public LoginRewardItem _RewardItem;
    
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
            return typeof(LoginRewardDetailViewModel);
        }
    }
    
    public LoginRewardDetailViewModel LoginRewardDetail
    {
        get
        {
            // The cast throws if the attached view model is of another type.
            return ((LoginRewardDetailViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var casted = ((LoginRewardDetailViewModel)(model));
        casted.Day = this._Day;
        casted.RewardItem = this._RewardItem;
    }
    
    /// <summary>
    /// OnlyWhenChanged flags are passed straight to BindProperty as its third argument.
    /// FormerlySerializedAs keeps values saved under the older field names.
    /// </summary>
    [UFGroup("Day")]
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_DayonlyWhenChanged")]
    protected bool _DayOnlyWhenChanged;
    
    [UFGroup("RewardItem")]
    [SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_RewardItemonlyWhenChanged")]
    protected bool _RewardItemOnlyWhenChanged;
    
    [UFToggleGroup("Day")]
    [UnityEngine.HideInInspector]
    public bool _BindDay = true;
    
    [UFToggleGroup("RewardItem")]
    [UnityEngine.HideInInspector]
    public bool _BindRewardItem = true;
    
    public override void Bind()
    {
        base.Bind();

        // Skipping a binding leaves its handler uncalled, so the view will not follow that
        // property.
        if ((this._BindDay == true))
        {
            this.BindProperty(this.LoginRewardDetail.DayProperty, (x)=> this.DayChanged(x), this._DayOnlyWhenChanged);
        }

        if ((this._BindRewardItem == true))
        {
            this.BindProperty(this.LoginRewardDetail.RewardItemProperty, (x)=> this.RewardItemChanged(x), this._RewardItemOnlyWhenChanged);
        }
    }
    
    public virtual void DayChanged(int arg1)
    {
    }
    
    public virtual void RewardItemChanged(LoginRewardItem arg1)
    {
    }
}
