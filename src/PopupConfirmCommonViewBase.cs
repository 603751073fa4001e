/*
 * Connects a confirmation popup's view model to Unity UI buttons and text. InitializeViewModel
 * copies inspector-set strings into the model's title, content and two button labels. Bind then
 * uses a toggle field per item to decide what to connect: the accept and cancel buttons to the
 * model's commands, the four string properties to their change hooks, and both commands to their
 * executed hooks. The empty virtual hooks are meant to be overridden by a subclass. Each Execute
 * method pushes a new command, with the view model as Sender, into the model's matching stream,
 * the same stream a bound button feeds.
 */
using System;
using uFrame;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class PopupConfirmCommonViewBase : uFrame.MVVM.Views.ViewBase {
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    public string _TitleMessage;
    
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    public string _ContentMessage;
    
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    public string _CancelLabel;
    
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    public string _AcceptLabel;
    
    /// <summary>
    /// FormerlySerializedAs lets Unity load button references saved under the older lower-case
    /// field name, so renaming these fields does not lose the assignment.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnAcceptPopupConfirmbutton")]
    [uFrame.MVVM.Attributes.UFGroup("OnAcceptPopupConfirm")]
    protected UnityEngine.UI.Button _OnAcceptPopupConfirmButton;
    
    [HideInInspector]
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnCancelPopupConfirmbutton")]
    [uFrame.MVVM.Attributes.UFGroup("OnCancelPopupConfirm")]
    protected UnityEngine.UI.Button _OnCancelPopupConfirmButton;
    
    /// <summary>
    /// Each of these four flags is passed as the last argument of the BindProperty call for the
    /// property named in its group. It is read only when Bind runs, so changing it afterwards has
    /// no effect on a binding that already exists.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_AcceptLabelonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("AcceptLabel")]
    protected bool _AcceptLabelOnlyWhenChanged;
    
    [HideInInspector]
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_TitleMessageonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("TitleMessage")]
    protected bool _TitleMessageOnlyWhenChanged;
    
    [HideInInspector]
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_CancelLabelonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("CancelLabel")]
    protected bool _CancelLabelOnlyWhenChanged;
    
    [HideInInspector]
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("_ContentMessageonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("ContentMessage")]
    protected bool _ContentMessageOnlyWhenChanged;

    /// <summary>
    /// When false, Bind skips both the accept button wiring and the subscription to
    /// OnAcceptPopupConfirmExecuted, so clicking the button does nothing through this view.
    /// ExecuteOnAcceptPopupConfirm still works.
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnAcceptPopupConfirm")]
    public bool _BindOnAcceptPopupConfirm = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnCancelPopupConfirm")]
    public bool _BindOnCancelPopupConfirm = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("AcceptLabel")]
    public bool _BindAcceptLabel = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("TitleMessage")]
    public bool _BindTitleMessage = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("CancelLabel")]
    public bool _BindCancelLabel = true;

    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ContentMessage")]
    public bool _BindContentMessage = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    /// <summary>
    /// The framework uses this type when it creates or checks the view model, and
    /// PopupConfirmCommon assumes the same type.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(PopupConfirmCommonViewModel);
        }
    }

    public PopupConfirmCommonViewModel PopupConfirmCommon {
        get {
            // The cast throws if a view model of another type is attached, and Bind fails if no
            // view model is attached yet.
            return ((PopupConfirmCommonViewModel)(base.ViewModelObject));
        }
    }

    /// <summary>
    /// The base call runs first, and then the four inspector strings overwrite the model's values.
    /// An empty inspector field therefore clears any text the model already held.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var viewModel = ((PopupConfirmCommonViewModel)(model));
        viewModel.TitleMessage = this._TitleMessage;
        viewModel.ContentMessage = this._ContentMessage;
        viewModel.CancelLabel = this._CancelLabel;
        viewModel.AcceptLabel = this._AcceptLabel;
    }

    /// <summary>
    /// base.Bind runs first so that the framework's own bindings exist before these are added.
    /// Buttons are wired before the property and executed subscriptions, but each block is
    /// independent and gated only by its own toggle.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindOnAcceptPopupConfirm) {
            UGUIExtensions.BindButtonToCommand<OnAcceptPopupConfirmCommand>(this, this._OnAcceptPopupConfirmButton, this.PopupConfirmCommon.OnAcceptPopupConfirm);
        }
        if (this._BindOnCancelPopupConfirm) {
            UGUIExtensions.BindButtonToCommand<OnCancelPopupConfirmCommand>(this, this._OnCancelPopupConfirmButton, this.PopupConfirmCommon.OnCancelPopupConfirm);
        }
        if (this._BindAcceptLabel) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.String>(this, this.PopupConfirmCommon.AcceptLabelProperty, this.AcceptLabelChanged, this._AcceptLabelOnlyWhenChanged);
        }
        if (this._BindTitleMessage) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.String>(this, this.PopupConfirmCommon.TitleMessageProperty, this.TitleMessageChanged, this._TitleMessageOnlyWhenChanged);
        }
        if (this._BindCancelLabel) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.String>(this, this.PopupConfirmCommon.CancelLabelProperty, this.CancelLabelChanged, this._CancelLabelOnlyWhenChanged);
        }
        if (this._BindContentMessage) {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.String>(this, this.PopupConfirmCommon.ContentMessageProperty, this.ContentMessageChanged, this._ContentMessageOnlyWhenChanged);
        }
        if (this._BindOnAcceptPopupConfirm) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<OnAcceptPopupConfirmCommand>(this, this.PopupConfirmCommon.OnAcceptPopupConfirm, this.OnAcceptPopupConfirmExecuted);
        }
        if (this._BindOnCancelPopupConfirm) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<OnCancelPopupConfirmCommand>(this, this.PopupConfirmCommon.OnCancelPopupConfirm, this.OnCancelPopupConfirmExecuted);
        }
    }

    /// <summary>
    /// Called with the new label whenever AcceptLabel is bound. The other three string hooks are
    /// called the same way for their properties. The base versions do nothing, so a subclass must
    /// override them to update any UI Text.
    /// </summary>
    public virtual void AcceptLabelChanged(System.String arg1) {
    }

    public virtual void TitleMessageChanged(System.String arg1) {
    }

    public virtual void CancelLabelChanged(System.String arg1) {
    }

    public virtual void ContentMessageChanged(System.String arg1) {
    }

    /// <summary>
    /// Runs after the accept command has been executed, and only if _BindOnAcceptPopupConfirm was
    /// true at Bind time.
    /// </summary>
    public virtual void OnAcceptPopupConfirmExecuted(OnAcceptPopupConfirmCommand command) {
    }

    public virtual void OnCancelPopupConfirmExecuted(OnCancelPopupConfirmCommand command) {
    }

    /// <summary>
    /// Sends the same command the accept button sends, so code can confirm the popup without a
    /// click.
    /// </summary>
    public virtual void ExecuteOnAcceptPopupConfirm() {
        this.PopupConfirmCommon.OnAcceptPopupConfirm.OnNext(new OnAcceptPopupConfirmCommand() {
                Sender = this.PopupConfirmCommon,
            });
    }

    public virtual void ExecuteOnCancelPopupConfirm() {
        this.PopupConfirmCommon.OnCancelPopupConfirm.OnNext(new OnCancelPopupConfirmCommand() {
                Sender = this.PopupConfirmCommon,
            });
    }

    /// <summary>
    /// Bind sets up no button or executed hook for OnInitPopupConfirmModel, so this method is the
    /// only place in this class that sends that command.
    /// </summary>
    public virtual void ExecuteOnInitPopupConfirmModel() {
        this.PopupConfirmCommon.OnInitPopupConfirmModel.OnNext(new OnInitPopupConfirmModelCommand() {
                Sender = this.PopupConfirmCommon,
            });
    }
}
