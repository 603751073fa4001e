/*
 * Generated base view for the Castle Rush top popup. When the model is initialized it copies its
 * hidden serialized fields into the view model; in Bind it subscribes the virtual hooks to the
 * IsMoveIn and HeroAnim properties and to the MoveOut and MoveIn commands, each behind its own
 * toggle. Subclasses override the empty hooks to react and call the Execute methods to publish
 * commands, each carrying this popup's view model as sender.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.IOC;
using UniRx;
using UnityEngine.Serialization;
using UnityEngine;
public class CastleRushTopPopupViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Inspector-set starting values, read only in InitializeViewModel and copied into the matching
    /// view model properties there.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public int _CurrentIndex;
    
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public bool _IsMoveIn;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Action _MoveOutSuccess;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.Action _MoveInSuccess;
    
    /// <summary>
    /// A scene view whose view model becomes HeroAnim; unless it carries a HeroAnimationViewModel
    /// the property ends up null.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    public uFrame.MVVM.Views.ViewBase _HeroAnim;
    
    /// <summary>
    /// Passed as the third argument of BindProperty for IsMoveIn; the attribute lets Unity also
    /// load a value stored under the name it gives.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("IsMoveIn")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsMoveInonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _IsMoveInOnlyWhenChanged;
    
    [uFrame.MVVM.Attributes.UFGroup("HeroAnim")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HeroAnimonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.SerializeField()]
    protected bool _HeroAnimOnlyWhenChanged;
    
    /// <summary>
    /// Switches checked in Bind; clearing one skips that subscription, so its hook is never called
    /// from this class.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("IsMoveIn")]
    public bool _BindIsMoveIn = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("HeroAnim")]
    [UnityEngine.HideInInspector()]
    public bool _BindHeroAnim = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("MoveOut")]
    [UnityEngine.HideInInspector()]
    public bool _BindMoveOut = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("MoveIn")]
    [UnityEngine.HideInInspector()]
    public bool _BindMoveIn = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// The view model type this view expects; InitializeViewModel and the CastleRushTopPopup getter
    /// both cast to it.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(CastleRushTopPopupViewModel);
        }
    }
    
    /// <summary>
    /// <para>ViewModel</para>
    /// </summary>
    public CastleRushTopPopupViewModel CastleRushTopPopup {
        get {
            // A direct cast, so a view model of another type throws here, while no view model
            // gives null.
            return ((CastleRushTopPopupViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        var viewModel = ((CastleRushTopPopupViewModel)(model));
        viewModel.CurrentIndex = this._CurrentIndex;
        viewModel.IsMoveIn = this._IsMoveIn;
        viewModel.MoveOutSuccess = this._MoveOutSuccess;
        viewModel.MoveInSuccess = this._MoveInSuccess;
        // A null field gives null, and the as cast turns a view whose model is not a
        // HeroAnimationViewModel into null instead of an exception.
        viewModel.HeroAnim = ((this._HeroAnim == null) ? null : (uFrame.MVVM.Services.ViewService.FetchViewModel(this._HeroAnim) as HeroAnimationViewModel));
    }
    
    public override void Bind() {
        base.Bind();
        // Only these four bindings exist; Cancel, Callback, Close, OpenCastleRush and
        // InitPopupCommon can be published through the Execute methods but have no executed hook
        // here.
        if ((this._BindIsMoveIn == true)) {
            this.BindProperty(this.CastleRushTopPopup.IsMoveInProperty, this.IsMoveInChanged, this._IsMoveInOnlyWhenChanged);
        }
        if ((this._BindHeroAnim == true)) {
            this.BindProperty(this.CastleRushTopPopup.HeroAnimProperty, this.HeroAnimChanged, this._HeroAnimOnlyWhenChanged);
        }
        if ((this._BindMoveOut == true)) {
            this.BindCommandExecuted(this.CastleRushTopPopup.MoveOut, this.MoveOutExecuted);
        }
        if ((this._BindMoveIn == true)) {
            this.BindCommandExecuted(this.CastleRushTopPopup.MoveIn, this.MoveInExecuted);
        }
    }
    
    /// <summary>
    /// Empty hooks for subclasses; the command hooks receive the command object pushed to the
    /// matching stream.
    /// </summary>
    public virtual void IsMoveInChanged(bool arg1) {
    }
    
    public virtual void HeroAnimChanged(HeroAnimationViewModel arg1) {
    }
    
    public virtual void MoveOutExecuted(MoveOutCommand command) {
    }
    
    public virtual void MoveInExecuted(MoveInCommand command) {
    }
    
    /// <summary>
    /// Each Execute method builds a new command and pushes it with OnNext into the view model's
    /// command stream, with Sender set to that view model so handlers can tell which popup sent it.
    /// </summary>
    public virtual void ExecuteMoveIn() {
        this.CastleRushTopPopup.MoveIn.OnNext(new MoveInCommand() {
                    Sender = this.CastleRushTopPopup,
        });
    }
    
    public virtual void ExecuteCancel() {
        this.CastleRushTopPopup.Cancel.OnNext(new CancelCommand() {
                    Sender = this.CastleRushTopPopup,
        });
    }
    
    public virtual void ExecuteCallback() {
        this.CastleRushTopPopup.Callback.OnNext(new CallbackCommand() {
                    Sender = this.CastleRushTopPopup,
        });
    }
    
    public virtual void ExecuteClose() {
        this.CastleRushTopPopup.Close.OnNext(new CloseCommand() {
                    Sender = this.CastleRushTopPopup,
        });
    }
    
    public virtual void ExecuteOpenCastleRush() {
        this.CastleRushTopPopup.OpenCastleRush.OnNext(new OpenCastleRushCommand() {
                    Sender = this.CastleRushTopPopup,
        });
    }
    
    public virtual void ExecuteInitPopupCommon() {
        this.CastleRushTopPopup.InitPopupCommon.OnNext(new InitPopupCommonCommand() {
                    Sender = this.CastleRushTopPopup,
        });
    }
    
    public virtual void ExecuteMoveOut() {
        this.CastleRushTopPopup.MoveOut.OnNext(new MoveOutCommand() {
                    Sender = this.CastleRushTopPopup,
        });
    }
}
