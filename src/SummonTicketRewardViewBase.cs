/*
 * Base view for a summon ticket reward. InitializeViewModel copies a serialized icon id and type
 * string into a SummonTicketRewardViewModel, and Bind routes the model's Type and RewardIcon
 * properties and its ShowReward command to empty virtual hooks. Each binding can be turned off by
 * its serialized flag, and ExecuteShowReward sends a ShowRewardCommand into the model's own
 * command stream.
 */
using System;
using uFrame.Attributes;
using UnityEngine.UI;
using UnityEngine;

using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
#region Namespace

#endregion
#region Main Class

public class SummonTicketRewardViewBase : uFrame.MVVM.Views.ViewBase {
    
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public long _RewardIcon;
    
    /// <summary>
    /// Type here is a string, unlike the MailItemType enum used for _Type in MailItemViewBase.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _Type;
    
    /// <summary>
    /// Passed as onlyWhenChanged to the Type binding, and defaults to false.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TypeonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("Type")]
    [UnityEngine.SerializeField()]
    protected bool _TypeOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("RewardIcon")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RewardIcononlyWhenChanged")]
    [UnityEngine.SerializeField()]
    protected bool _RewardIconOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("Type")]
    [UnityEngine.HideInInspector()]
    public bool _BindType = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowReward")]
    public bool _BindShowReward = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("RewardIcon")]
    [UnityEngine.HideInInspector()]
    public bool _BindRewardIcon = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(SummonTicketRewardViewModel);
        }
    }
    
    /// <summary>
    /// Casts ViewModelObject directly, so binding any other view model type throws
    /// InvalidCastException.
    /// </summary>
    public SummonTicketRewardViewModel SummonTicketReward {
        get {
            return ((SummonTicketRewardViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // Overwrites the model's RewardIcon and Type with the serialized values each time this
        // view initializes it, including zero or empty values.
        var vm = ((SummonTicketRewardViewModel)(model));
        vm.RewardIcon = this._RewardIcon;
        vm.Type = this._Type;
    }
    
    public override void Bind() {
        base.Bind();
        if ((this._BindType == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.SummonTicketReward.TypeProperty, this.TypeChanged, onlyWhenChanged : this._TypeOnlyWhenChanged);
        }
        if ((this._BindShowReward == true)) {
            // ShowRewardExecuted is empty in this class, so a subclass must override it to react
            // to the command.
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<ShowRewardCommand>(this, this.SummonTicketReward.ShowReward, this.ShowRewardExecuted);
        }
        if ((this._BindRewardIcon == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<long>(this, this.SummonTicketReward.RewardIconProperty, this.RewardIconChanged, onlyWhenChanged : this._RewardIconOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty hooks, where TypeChanged gets the raw string and RewardIconChanged gets the raw long
    /// icon value.
    /// </summary>
    public virtual void TypeChanged(string arg1) {
    }
    
    public virtual void ShowRewardExecuted(ShowRewardCommand command) {
    }
    
    public virtual void RewardIconChanged(long arg1) {
    }
    
    public virtual void ExecuteShowReward() {
        // Sender is set to this view's own model, so ShowReward handlers know which reward view
        // sent the command.
        this.SummonTicketReward.ShowReward.OnNext(new ShowRewardCommand() {
                Sender = this.SummonTicketReward});
    }
}

#endregion
#region Other

#endregion
#region Namespace End

#endregion
#region Class End

#endregion
