/*
 * Base view for a single mail item. When the view initializes a MailItemViewModel, it copies seven
 * serialized values into it, then binds six of its properties and one command to empty virtual
 * hooks that a subclass fills in. Each binding has a serialized on/off flag that defaults to true,
 * and each property binding also passes a serialized onlyWhenChanged flag. The Execute methods
 * push ShowMailConfirmPopup, ShowSummonTicketReward and LoadMailItemData commands, sent by this
 * item's view model, into its command streams.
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

public class MailItemViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// The View Model Properties fields are design-time values, and InitializeViewModel is the only
    /// place in this class that reads them, so later edits do not reach the model.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public long _ReciveResourceIcon;
    
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _FeatureName;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public long _ExpireTime;
    
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public string _RewardName;
    
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public long _RewardIcon;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public string _ReciveResource;
    
    /// <summary>
    /// _Type is copied into the view model but, unlike the other six values, has no binding or
    /// change hook in Bind.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public MailItemType _Type;
    
    /// <summary>
    /// Each OnlyWhenChanged flag is passed as onlyWhenChanged to the BindProperty call for the same
    /// property and starts false, the C# default for an unset bool.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("ExpireTime")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ExpireTimeonlyWhenChanged")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    protected bool _ExpireTimeOnlyWhenChanged;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RewardIcononlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("RewardIcon")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _RewardIconOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("ReciveResourceIcon")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ReciveResourceIcononlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _ReciveResourceIconOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("FeatureName")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_FeatureNameonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    protected bool _FeatureNameOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("RewardName")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RewardNameonlyWhenChanged")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    protected bool _RewardNameOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("ReciveResource")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ReciveResourceonlyWhenChanged")]
    protected bool _ReciveResourceOnlyWhenChanged;
    
    /// <summary>
    /// Bind flags are initialised to true, so each binding is active unless serialized data
    /// switches it off.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("ExpireTime")]
    [UnityEngine.HideInInspector()]
    public bool _BindExpireTime = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("RewardIcon")]
    [UnityEngine.HideInInspector()]
    public bool _BindRewardIcon = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ReciveResourceIcon")]
    public bool _BindReciveResourceIcon = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("FeatureName")]
    [UnityEngine.HideInInspector()]
    public bool _BindFeatureName = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("RewardName")]
    [UnityEngine.HideInInspector()]
    public bool _BindRewardName = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ShowSummonTicketReward")]
    [UnityEngine.HideInInspector()]
    public bool _BindShowSummonTicketReward = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("ReciveResource")]
    public bool _BindReciveResource = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType {
        get {
            return typeof(MailItemViewModel);
        }
    }
    
    /// <summary>
    /// Casts ViewModelObject directly, so a different view model type throws InvalidCastException.
    /// </summary>
    public MailItemViewModel MailItem {
        get {
            return ((MailItemViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        // The cast is needed to reach MailItemViewModel's properties, and initializing with any
        // other view model type throws here.
        var vm = ((MailItemViewModel)(model));
        // These assignments replace the model's current values with the field values, including
        // null or empty strings and zero longs, whenever this view initializes the model.
        vm.ReciveResourceIcon = this._ReciveResourceIcon;
        vm.FeatureName = this._FeatureName;
        vm.ExpireTime = this._ExpireTime;
        vm.RewardName = this._RewardName;
        vm.RewardIcon = this._RewardIcon;
        vm.ReciveResource = this._ReciveResource;
        vm.Type = this._Type;
    }
    
    public override void Bind() {
        base.Bind();
        if ((this._BindExpireTime == true)) {
            // ExpireTime arrives as the raw long the model holds, and any formatting into a date
            // or countdown is left to an override of ExpireTimeChanged.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<long>(this, this.MailItem.ExpireTimeProperty, this.ExpireTimeChanged, onlyWhenChanged : this._ExpireTimeOnlyWhenChanged);
        }
        if ((this._BindRewardIcon == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<long>(this, this.MailItem.RewardIconProperty, this.RewardIconChanged, onlyWhenChanged : this._RewardIconOnlyWhenChanged);
        }
        if ((this._BindReciveResourceIcon == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<long>(this, this.MailItem.ReciveResourceIconProperty, this.ReciveResourceIconChanged, onlyWhenChanged : this._ReciveResourceIconOnlyWhenChanged);
        }
        if ((this._BindFeatureName == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.MailItem.FeatureNameProperty, this.FeatureNameChanged, onlyWhenChanged : this._FeatureNameOnlyWhenChanged);
        }
        if ((this._BindRewardName == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.MailItem.RewardNameProperty, this.RewardNameChanged, onlyWhenChanged : this._RewardNameOnlyWhenChanged);
        }
        if ((this._BindShowSummonTicketReward == true)) {
            // This is the only command binding here, and ShowSummonTicketRewardExecuted is empty,
            // so nothing happens until a subclass overrides it.
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<ShowSummonTicketRewardCommand>(this, this.MailItem.ShowSummonTicketReward, this.ShowSummonTicketRewardExecuted);
        }
        if ((this._BindReciveResource == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.MailItem.ReciveResourceProperty, this.ReciveResourceChanged, onlyWhenChanged : this._ReciveResourceOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Empty change hooks, because the base class only routes values and subclasses supply the
    /// behaviour, as MailBoxConfirmView does by writing its own names into text labels.
    /// </summary>
    public virtual void ExpireTimeChanged(long arg1) {
    }
    
    public virtual void RewardIconChanged(long arg1) {
    }
    
    public virtual void ReciveResourceIconChanged(long arg1) {
    }
    
    public virtual void FeatureNameChanged(string arg1) {
    }
    
    public virtual void RewardNameChanged(string arg1) {
    }
    
    public virtual void ShowSummonTicketRewardExecuted(ShowSummonTicketRewardCommand command) {
    }
    
    public virtual void ReciveResourceChanged(string arg1) {
    }
    
    /// <summary>
    /// ShowMailConfirmPopup and LoadMailItemData are never bound in Bind and run only through these
    /// Execute methods.
    /// </summary>
    public virtual void ExecuteShowMailConfirmPopup() {
        this.MailItem.ShowMailConfirmPopup.OnNext(new ShowMailConfirmPopupCommand() {
                Sender = this.MailItem});
    }
    
    public virtual void ExecuteShowSummonTicketReward() {
        this.MailItem.ShowSummonTicketReward.OnNext(new ShowSummonTicketRewardCommand() {
                Sender = this.MailItem});
    }
    
    public virtual void ExecuteLoadMailItemData() {
        // Sender is this view's MailItem, so handlers can tell which item asked for its data.
        this.MailItem.LoadMailItemData.OnNext(new LoadMailItemDataCommand() {
                Sender = this.MailItem});
    }
    
    /// <summary>
    /// This overload also sets Argument to the given item view model, which may differ from the
    /// Sender MailItem, while the parameterless form leaves Argument unset.
    /// </summary>
    public virtual void ExecuteShowMailConfirmPopup(MailItemViewModel arg) {
        this.MailItem.ShowMailConfirmPopup.OnNext(new ShowMailConfirmPopupCommand() {
                Sender = this.MailItem,
                Argument = arg});
    }
}

#endregion
#region Other

#endregion
#region Namespace End

#endregion
#region Class End

#endregion
