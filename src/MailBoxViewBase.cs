/*
 * Base view for the mail box, binding a MailBoxViewModel's commands and mail item collection to
 * Unity UI. Bind wires five tab buttons to their commands and observes the claim-all and
 * notification enable/disable commands through empty virtual hooks. It also mirrors the MailItems
 * collection twice: once as instantiated child views under a parent transform, and once as plain
 * view model add/remove callbacks. Each binding is gated by a serialized flag that defaults to
 * true. The Execute methods push new commands, with the view model as sender, into the matching
 * command streams for code that triggers them by hand.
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

public class MailBoxViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// FormerlySerializedAs keeps data saved under the older name, so renaming these fields again
    /// needs another such attribute or the serialized button references are lost.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_OpenRubyTabbutton")]
    [uFrame.MVVM.Attributes.UFGroup("OpenRubyTab")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    protected UnityEngine.UI.Button _OpenRubyTabButton;
    
    /// <summary>
    /// Transform that receives the views created for each mail item, passed to BindToViewCollection
    /// together with _MailItemsViewFirst.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("MailItems")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MailItemsparent")]
    [UnityEngine.SerializeField()]
    protected UnityEngine.Transform _MailItemsParent;
    
    /// <summary>
    /// Forwarded unchanged as the last argument of BindToViewCollection, which decides its effect.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("MailItems")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MailItemsviewFirst")]
    [UnityEngine.SerializeField()]
    protected bool _MailItemsViewFirst;
    
    [uFrame.MVVM.Attributes.UFGroup("OpenHonorTab")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_OpenHonorTabbutton")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected UnityEngine.UI.Button _OpenHonorTabButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("OpenOtherTab")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_OpenOtherTabbutton")]
    [UnityEngine.SerializeField()]
    protected UnityEngine.UI.Button _OpenOtherTabButton;
    
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_OpenGoldTabbutton")]
    [uFrame.MVVM.Attributes.UFGroup("OpenGoldTab")]
    [UnityEngine.SerializeField()]
    protected UnityEngine.UI.Button _OpenGoldTabButton;
    
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_OpenSummonTabbutton")]
    [uFrame.MVVM.Attributes.UFGroup("OpenSummonTab")]
    [UnityEngine.SerializeField()]
    protected UnityEngine.UI.Button _OpenSummonTabButton;
    
    /// <summary>
    /// Each _Bind flag gates one binding in Bind. All start true and are hidden from the default
    /// inspector, so turning one off leaves its hook uncalled or its button unwired.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("DisableButtonClaimAll")]
    public bool _BindDisableButtonClaimAll = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("EnableNotification")]
    public bool _BindEnableNotification = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenRubyTab")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpenRubyTab = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("EnableButtonClaimAll")]
    [UnityEngine.HideInInspector()]
    public bool _BindEnableButtonClaimAll = true;
    
    /// <summary>
    /// _BindMailItems gates both collection bindings at once, so the view-creating binding cannot
    /// be switched on without the add/remove callbacks.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("MailItems")]
    [UnityEngine.HideInInspector()]
    public bool _BindMailItems = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("DisableNotification")]
    [UnityEngine.HideInInspector()]
    public bool _BindDisableNotification = true;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenHonorTab")]
    public bool _BindOpenHonorTab = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenOtherTab")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpenOtherTab = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenGoldTab")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpenGoldTab = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("OpenSummonTab")]
    [UnityEngine.HideInInspector()]
    public bool _BindOpenSummonTab = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Tells the framework which view model type this view expects, and MailBox casts to the same
    /// type.
    /// </summary>
    public override System.Type ViewModelType {
        get {
            return typeof(MailBoxViewModel);
        }
    }
    
    /// <summary>
    /// A direct cast of ViewModelObject: it throws InvalidCastException if another view model type
    /// is bound, and gives null when ViewModelObject is null.
    /// </summary>
    public MailBoxViewModel MailBox {
        get {
            return ((MailBoxViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        if ((this._BindDisableButtonClaimAll == true)) {
            // Only observes the command, and its handler is the empty virtual
            // DisableButtonClaimAllExecuted, which subclasses override to react.
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<DisableButtonClaimAllCommand>(this, this.MailBox.DisableButtonClaimAll, this.DisableButtonClaimAllExecuted);
        }
        if ((this._BindEnableNotification == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<EnableNotificationCommand>(this, this.MailBox.EnableNotification, this.EnableNotificationExecuted);
        }
        if ((this._BindOpenRubyTab == true)) {
            // Clicking the button sends an OpenRubyTabCommand into MailBox.OpenRubyTab, and the
            // same pattern wires the Honor, Other, Gold and Summon tabs below.
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OpenRubyTabCommand>(this, this._OpenRubyTabButton, this.MailBox.OpenRubyTab);
        }
        if ((this._BindEnableButtonClaimAll == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<EnableButtonClaimAllCommand>(this, this.MailBox.EnableButtonClaimAll, this.EnableButtonClaimAllExecuted);
        }
        if ((this._BindMailItems == true)) {
            // For each item in MailItems, MailItemsCreateView makes a child view placed under
            // _MailItemsParent, and MailItemsAdded and MailItemsRemoved are passed as the
            // view-level callbacks.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<MailItemViewModel>(this, this.MailBox.MailItems, this.MailItemsCreateView, this.MailItemsAdded, this.MailItemsRemoved, this._MailItemsParent, this._MailItemsViewFirst);
        }
        if ((this._BindDisableNotification == true)) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<DisableNotificationCommand>(this, this.MailBox.DisableNotification, this.DisableNotificationExecuted);
        }
        if ((this._BindOpenHonorTab == true)) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OpenHonorTabCommand>(this, this._OpenHonorTabButton, this.MailBox.OpenHonorTab);
        }
        if ((this._BindOpenOtherTab == true)) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OpenOtherTabCommand>(this, this._OpenOtherTabButton, this.MailBox.OpenOtherTab);
        }
        if ((this._BindOpenGoldTab == true)) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OpenGoldTabCommand>(this, this._OpenGoldTabButton, this.MailBox.OpenGoldTab);
        }
        if ((this._BindMailItems == true)) {
            // A second binding on the same collection whose callbacks take the MailItemViewModel
            // itself rather than its view, and both callbacks are empty here.
            uFrame.MVVM.Bindings.ViewBindings.BindCollection<MailItemViewModel>(this, this.MailBox.MailItems, this.MailItemsOnAdd, this.MailItemsOnRemove);
        }
        if ((this._BindOpenSummonTab == true)) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OpenSummonTabCommand>(this, this._OpenSummonTabButton, this.MailBox.OpenSummonTab);
        }
    }
    
    public virtual void DisableButtonClaimAllExecuted(DisableButtonClaimAllCommand command) {
    }
    
    public virtual void EnableNotificationExecuted(EnableNotificationCommand command) {
    }
    
    public virtual void EnableButtonClaimAllExecuted(EnableButtonClaimAllCommand command) {
    }
    
    /// <summary>
    /// The default factory delegates to InstantiateView, and overriding it changes how every mail
    /// item view is built.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase MailItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void MailItemsAdded(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void MailItemsRemoved(uFrame.MVVM.Views.ViewBase view) {
    }
    
    public virtual void DisableNotificationExecuted(DisableNotificationCommand command) {
    }
    
    /// <summary>
    /// Empty hooks that subclasses override to react to items at the view model level.
    /// </summary>
    public virtual void MailItemsOnAdd(MailItemViewModel arg1) {
    }
    
    public virtual void MailItemsOnRemove(MailItemViewModel arg1) {
    }
    
    public virtual void ExecuteOpenRubyTab() {
        // Every Execute method builds a fresh command, sets Sender to MailBox and calls OnNext on
        // the matching command stream.
        this.MailBox.OpenRubyTab.OnNext(new OpenRubyTabCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteOpenSummonTab() {
        this.MailBox.OpenSummonTab.OnNext(new OpenSummonTabCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteOpenOtherTab() {
        this.MailBox.OpenOtherTab.OnNext(new OpenOtherTabCommand() {
                Sender = this.MailBox});
    }
    
    /// <summary>
    /// ClaimAllMail, LoadMailItemWithType and LoadAllMailItem have Execute methods but no binding
    /// in Bind, so they fire only when code calls these methods.
    /// </summary>
    public virtual void ExecuteClaimAllMail() {
        this.MailBox.ClaimAllMail.OnNext(new ClaimAllMailCommand() {
                Sender = this.MailBox});
    }
    
    /// <summary>
    /// This parameterless form leaves Argument at its default value, and the overload taking a
    /// MailItemType sets it.
    /// </summary>
    public virtual void ExecuteDisableNotification() {
        this.MailBox.DisableNotification.OnNext(new DisableNotificationCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteLoadMailItemWithType() {
        this.MailBox.LoadMailItemWithType.OnNext(new LoadMailItemWithTypeCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteLoadAllMailItem() {
        this.MailBox.LoadAllMailItem.OnNext(new LoadAllMailItemCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteDisableButtonClaimAll() {
        this.MailBox.DisableButtonClaimAll.OnNext(new DisableButtonClaimAllCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteEnableButtonClaimAll() {
        this.MailBox.EnableButtonClaimAll.OnNext(new EnableButtonClaimAllCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteOpenHonorTab() {
        this.MailBox.OpenHonorTab.OnNext(new OpenHonorTabCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteOpenGoldTab() {
        this.MailBox.OpenGoldTab.OnNext(new OpenGoldTabCommand() {
                Sender = this.MailBox});
    }
    
    public virtual void ExecuteEnableNotification() {
        this.MailBox.EnableNotification.OnNext(new EnableNotificationCommand() {
                Sender = this.MailBox});
    }
    
    /// <summary>
    /// Uses the same command stream as the parameterless ExecuteDisableNotification but carries arg
    /// as Argument, so handlers receive the mail type.
    /// </summary>
    public virtual void ExecuteDisableNotification(MailItemType arg) {
        this.MailBox.DisableNotification.OnNext(new DisableNotificationCommand() {
                Sender = this.MailBox,
                Argument = arg});
    }
    
    /// <summary>
    /// Sends a LoadMailItemWithTypeCommand carrying arg, where the parameterless overload sends the
    /// same command with no type set.
    /// </summary>
    public virtual void ExecuteLoadMailItemWithType(MailItemType arg) {
        this.MailBox.LoadMailItemWithType.OnNext(new LoadMailItemWithTypeCommand() {
                Sender = this.MailBox,
                Argument = arg});
    }
    
    public virtual void ExecuteEnableNotification(MailItemType arg) {
        this.MailBox.EnableNotification.OnNext(new EnableNotificationCommand() {
                Sender = this.MailBox,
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
