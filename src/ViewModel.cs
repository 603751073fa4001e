/*
 * Two uFrame MVVM view base classes that connect Unity scene components to their view models.
 * HeroAnimationViewBase copies inspector values into its view model when the model is initialized.
 * In Bind it subscribes empty virtual handlers to the model's command streams and routes two UI
 * buttons into commands, each step gated by a serialized toggle. Its Execute methods push new
 * command objects, with the view model as Sender and optionally an argument, into those same
 * streams. HeroBoxContainerViewBase resolves a referenced scene view to its view model at
 * initialization and binds a property-change handler; subclasses override the empty handlers to
 * react.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

/// <summary>
/// Derives from HeroIconView, so every override here calls the base version first and the icon
/// view's own setup and bindings run before the animation ones.
/// </summary>
public class HeroAnimationViewBase : HeroIconView
{
    /// <summary>
    /// Serialized but hidden; InitializeViewModel copies this and _ScaleView into the view model
    /// once, so later edits to these fields are not pushed by this class.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField, HideInInspector]
    public Vector3 _PositionView;
    [HideInInspector, UFGroup("View Model Properties")]
    [SerializeField]
   public float _ScaleView;
    /// <summary>
    /// FormerlySerializedAs lets scenes and prefabs saved under the older field name with a
    /// lowercase "button" keep their button reference.
    /// </summary>
    [HideInInspector, UFGroup("OnLoadMasterAnimation")][FormerlySerializedAs("_OnLoadMasterAnimationbutton")]
    [SerializeField]
    protected UnityEngine.UI.Button _OnLoadMasterAnimationButton;
    [SerializeField]
    [HideInInspector, FormerlySerializedAs("_OnLoadAnimationbutton"), UFGroup("OnLoadAnimation")]
    protected UnityEngine.UI.Button _OnLoadAnimationButton;
    /// <summary>
    /// Each _Bind toggle defaults to true; setting one false makes Bind skip that subscription, so
    /// the matching handler is not called through this class.
    /// </summary>
    [HideInInspector, UFToggleGroup("OnChangeAnimation")]
   public bool _BindOnChangeAnimation = true;
    /// <summary>
    /// This one toggle gates two steps in Bind: routing _OnLoadMasterAnimationButton into the
    /// command, and subscribing OnLoadMasterAnimationExecuted.
    /// </summary>
    [HideInInspector, UFToggleGroup("OnLoadMasterAnimation")]
   public bool _BindOnLoadMasterAnimation = true;
    [HideInInspector, UFToggleGroup("OnTintColor")]
   public bool _BindOnTintColor = true;
    [HideInInspector, UFToggleGroup("OnLoadDefaultAnimation")]
   public bool _BindOnLoadDefaultAnimation = true;
    [HideInInspector, UFToggleGroup("OnAnimationComplete")]
   public bool _BindOnAnimationComplete = true;
    [HideInInspector, UFToggleGroup("OnChangeLayerRender")]
   public bool _BindOnChangeLayerRender = true;
    [HideInInspector, UFToggleGroup("OnPauseAnimation")]
   public bool _BindOnPauseAnimation = true;
    [HideInInspector, UFToggleGroup("OnLoadAnimation")]
   public bool _BindOnLoadAnimation = true;
    [HideInInspector, UFToggleGroup("OnChangeSkin")]
   public bool _BindOnChangeSkin = true;
    [HideInInspector, UFToggleGroup("OnLoadComplete")]
   public bool _BindOnLoadComplete = true;
    [HideInInspector, UFToggleGroup("OnInitHeroIcon")]
   public bool _BindOnInitHeroIcon = true;
    [HideInInspector, UFToggleGroup("OnUnloadAnimation")]
   public bool _BindOnUnloadAnimation = true;

    /// <summary>
    /// Returns the base identifier unchanged and exists only as an override point.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType {
        get {
            return typeof(HeroAnimationViewModel);
        }
    }

    /// <summary>
    /// Casts the bound ViewModelObject to HeroAnimationViewModel. A model of another type throws
    /// InvalidCastException, and with no model bound the property yields null, so Bind and the
    /// Execute methods need a bound model of this type.
    /// </summary>
    public HeroAnimationViewModel HeroAnimation {
        get {
            return (HeroAnimationViewModel)ViewModelObject;
        }
    }

    /// <summary>
    /// The base call runs first so the inherited view model fields are set before this type's two
    /// values are copied onto the same model.
    /// </summary>
    protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel (model);
        var vm = ((HeroAnimationViewModel)(model));
        vm.PositionView = this._PositionView;
        vm.ScaleView = this._ScaleView;
    }

    /// <summary>
    /// Calls base.Bind first, then each subscription checks its own toggle. Load-animation and
    /// load-master-animation each get both a button route and an executed handler when their toggle
    /// is on.
    /// </summary>
    public override void Bind() {
        base.Bind ();
        if (this._BindOnChangeAnimation) {
            this.BindCommandExecuted<OnChangeAnimationCommand>(HeroAnimation.OnChangeAnimation, this.OnChangeAnimationExecuted);
        }
        if (this._BindOnLoadMasterAnimation) {
            // Sends button clicks into the OnLoadMasterAnimation stream; the subscription just
            // below then calls OnLoadMasterAnimationExecuted for those same commands.
            UGUIExtensions.BindButtonToCommand<OnLoadMasterAnimationCommand>(this, this._OnLoadMasterAnimationButton, HeroAnimation.OnLoadMasterAnimation);
        }
        if (this._BindOnLoadMasterAnimation) {
            this.BindCommandExecuted<OnLoadMasterAnimationCommand>(HeroAnimation.OnLoadMasterAnimation, this.OnLoadMasterAnimationExecuted);
        }
        if (this._BindOnTintColor) {
            this.BindCommandExecuted<OnTintColorCommand>(HeroAnimation.OnTintColor, this.OnTintColorExecuted);
        }
        if (this._BindOnLoadDefaultAnimation) {
            this.BindCommandExecuted<OnLoadDefaultAnimationCommand>(HeroAnimation.OnLoadDefaultAnimation, this.OnLoadDefaultAnimationExecuted);
        }
        if (this._BindOnAnimationComplete) {
            this.BindCommandExecuted<OnAnimationCompleteCommand>(HeroAnimation.OnAnimationComplete, this.OnAnimationCompleteExecuted);
        }
        if (this._BindOnChangeLayerRender) {
            this.BindCommandExecuted<OnChangeLayerRenderCommand>(HeroAnimation.OnChangeLayerRender, this.OnChangeLayerRenderExecuted);
        }
        if (this._BindOnPauseAnimation) {
            this.BindCommandExecuted<OnPauseAnimationCommand>(HeroAnimation.OnPauseAnimation, this.OnPauseAnimationExecuted);
        }
        if (this._BindOnLoadAnimation) {
            this.BindCommandExecuted<OnLoadAnimationCommand>(HeroAnimation.OnLoadAnimation, this.OnLoadAnimationExecuted);
        }
        if (this._BindOnChangeSkin) {
            this.BindCommandExecuted<OnChangeSkinCommand>(HeroAnimation.OnChangeSkin, this.OnChangeSkinExecuted);
        }
        // Guarded by the same _BindOnLoadAnimation toggle as the subscription above, so turning it
        // off removes both the button route and the handler.
        if (this._BindOnLoadAnimation) {
            UGUIExtensions.BindButtonToCommand<OnLoadAnimationCommand>(this, this._OnLoadAnimationButton, HeroAnimation.OnLoadAnimation);
        }
        if (this._BindOnLoadComplete) {
            this.BindCommandExecuted<OnLoadCompleteCommand>(HeroAnimation.OnLoadComplete, this.OnLoadCompleteExecuted);
        }
        if (this._BindOnInitHeroIcon) {
            this.BindCommandExecuted<OnInitHeroIconCommand>(HeroAnimation.OnInitHeroIcon, this.OnInitHeroIconExecuted);
        }
        if (this._BindOnUnloadAnimation) {
            this.BindCommandExecuted<OnUnloadAnimationCommand>(HeroAnimation.OnUnloadAnimation, this.OnUnloadAnimationExecuted);
        }
    }

    /// <summary>
    /// Empty hooks called for each command executed on the matching stream, once Bind has
    /// subscribed them; subclasses override them to drive the animation.
    /// </summary>
    public virtual void OnChangeAnimationExecuted (OnChangeAnimationCommand command) {}

    public virtual void OnLoadMasterAnimationExecuted (OnLoadMasterAnimationCommand command) {}

    public virtual void OnTintColorExecuted (OnTintColorCommand command) {}

    public virtual void OnLoadDefaultAnimationExecuted (OnLoadDefaultAnimationCommand command) {}

    public virtual void OnAnimationCompleteExecuted (OnAnimationCompleteCommand command) {}

    public virtual void OnChangeLayerRenderExecuted (OnChangeLayerRenderCommand command) {}

    public virtual void OnPauseAnimationExecuted (OnPauseAnimationCommand command) {}

    public virtual void OnLoadAnimationExecuted (OnLoadAnimationCommand command) {}

    public virtual void OnChangeSkinExecuted (OnChangeSkinCommand command) {}

    public virtual void OnLoadCompleteExecuted (OnLoadCompleteCommand command) {}

    public virtual void OnInitHeroIconExecuted (OnInitHeroIconCommand command) {}

    public virtual void OnUnloadAnimationExecuted (OnUnloadAnimationCommand command) {}

    /// <summary>
    /// The parameterless Execute methods send a command with only Sender set, leaving Argument
    /// unset. The overloads further down fill it in.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender () {
        HeroAnimation.OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnPauseAnimation () {
        HeroAnimation.OnPauseAnimation.OnNext(new OnPauseAnimationCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnChangeAnimation () {
        HeroAnimation.OnChangeAnimation.OnNext(new OnChangeAnimationCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnLoadDefaultAnimation () {
        HeroAnimation.OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnLoadMasterAnimation () {
        HeroAnimation.OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnChangeSkin () {
        HeroAnimation.OnChangeSkin.OnNext(new OnChangeSkinCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnLoadAnimation () {
        HeroAnimation.OnLoadAnimation.OnNext(new OnLoadAnimationCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnTintColor () {
        HeroAnimation.OnTintColor.OnNext(new OnTintColorCommand() { Sender = HeroAnimation });
    }

    /// <summary>
    /// No handler in this class is subscribed to OnInitSkillIcon or OnShowEffectSpecial; these two
    /// methods only push commands for whatever listens on the model's streams.
    /// </summary>
    public virtual void ExecuteOnInitSkillIcon () {
        HeroAnimation.OnInitSkillIcon.OnNext(new OnInitSkillIconCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnShowEffectSpecial () {
        HeroAnimation.OnShowEffectSpecial.OnNext(new OnShowEffectSpecialCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnAnimationComplete () {
        HeroAnimation.OnAnimationComplete.OnNext(new OnAnimationCompleteCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnLoadComplete () {
        HeroAnimation.OnLoadComplete.OnNext(new OnLoadCompleteCommand() { Sender = HeroAnimation });
    }

    public virtual void ExecuteOnUnloadAnimation () {
        HeroAnimation.OnUnloadAnimation.OnNext(new OnUnloadAnimationCommand() { Sender = HeroAnimation });
    }

    /// <summary>
    /// The typed overloads put the caller's value in Argument. For example,
    /// ExecuteOnPauseAnimation(true) sends an OnPauseAnimationCommand whose Argument is true.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender (SkeletonLayerOrder arg) {
        HeroAnimation.OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand() { Sender = HeroAnimation , Argument = arg });
    }

    public virtual void ExecuteOnPauseAnimation (bool arg) {
        HeroAnimation.OnPauseAnimation.OnNext(new OnPauseAnimationCommand() { Sender = HeroAnimation , Argument = arg });
    }

    public virtual void ExecuteOnChangeAnimation (string arg) {
        HeroAnimation.OnChangeAnimation.OnNext(new OnChangeAnimationCommand() { Sender = HeroAnimation , Argument = arg });
    }

    /// <summary>
    /// Argument here is a MasterHeroBase, while ExecuteOnLoadMasterAnimation takes a
    /// MasterSkinAvatar and ExecuteOnLoadAnimation takes a HeroBase.
    /// </summary>
    public virtual void ExecuteOnLoadDefaultAnimation (MasterHeroBase arg) {
        HeroAnimation.OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand() { Sender = HeroAnimation , Argument = arg });
    }

    public virtual void ExecuteOnLoadMasterAnimation (MasterSkinAvatar arg) {
        HeroAnimation.OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand() { Sender = HeroAnimation , Argument = arg });
    }

    public virtual void ExecuteOnChangeSkin (string arg) {
        HeroAnimation.OnChangeSkin.OnNext(new OnChangeSkinCommand() { Sender = HeroAnimation , Argument = arg });
    }

    public virtual void ExecuteOnLoadAnimation (HeroBase arg) {
        HeroAnimation.OnLoadAnimation.OnNext(new OnLoadAnimationCommand() { Sender = HeroAnimation , Argument = arg });
    }

    /// <summary>
    /// The Color passed in travels unchanged as the command's Argument to OnTintColor subscribers,
    /// such as OnTintColorExecuted.
    /// </summary>
    public virtual void ExecuteOnTintColor (Color arg) {
        HeroAnimation.OnTintColor.OnNext(new OnTintColorCommand() { Sender = HeroAnimation , Argument = arg });
    }

    /// <summary>
    /// A string argument is carried, the same as with ExecuteOnChangeAnimation and
    /// ExecuteOnChangeSkin.
    /// </summary>
    public virtual void ExecuteOnAnimationComplete (string arg) {
        HeroAnimation.OnAnimationComplete.OnNext(new OnAnimationCompleteCommand() { Sender = HeroAnimation , Argument = arg });
    }
}
/// <summary>
/// Derives straight from ViewBase, so its base calls reach only the generic uFrame view behaviour.
/// </summary>
public class HeroBoxContainerViewBase : ViewBase
{
    /// <summary>
    /// Holds a scene view, not a view model; InitializeViewModel turns it into the HeroBoxViewModel
    /// stored on the container's model.
    /// </summary>
    [SerializeField, UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _HeroBox;
    [HideInInspector, UFToggleGroup("HeroBox")]
   public bool _BindHeroBox = true;
    /// <summary>
    /// Passed as the third argument of BindProperty in Bind. It defaults to false, and its old
    /// serialized name is kept through FormerlySerializedAs.
    /// </summary>
    [HideInInspector, UFGroup("HeroBox")][FormerlySerializedAs("_HeroBoxonlyWhenChanged")]
    [SerializeField]
    protected bool _HeroBoxOnlyWhenChanged;

    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType {
        get {
            return typeof(HeroBoxContainerViewModel);
        }
    }

    /// <summary>
    /// Same cast pattern as HeroAnimation: a bound model of another type throws, and with no model
    /// bound it yields null.
    /// </summary>
    public HeroBoxContainerViewModel HeroBoxContainer {
        get {
            return (HeroBoxContainerViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel (model);
        var vm = ((HeroBoxContainerViewModel)(model));
        // With no view assigned, HeroBox becomes null. Otherwise the view's model is fetched and
        // cast with "as", so a model that is not a HeroBoxViewModel also becomes null rather than
        // throwing.
        vm.HeroBox = this._HeroBox == null ? null : ViewService.FetchViewModel(this._HeroBox) as HeroBoxViewModel;
    }

    public override void Bind() {
        base.Bind ();
        if (this._BindHeroBox) {
            // Subscribes HeroBoxChanged to HeroBoxProperty, with _HeroBoxOnlyWhenChanged setting
            // how the binding reports values.
            this.BindProperty<HeroBoxViewModel>(HeroBoxContainer.HeroBoxProperty, this.HeroBoxChanged, this._HeroBoxOnlyWhenChanged);
        }
    }

    /// <summary>
    /// Empty hook that receives the new HeroBoxViewModel, which can be null; subclasses override
    /// it.
    /// </summary>
    public virtual void HeroBoxChanged (HeroBoxViewModel arg1) {}

    /// <summary>
    /// Sends a ChangeBoxDescriptionCommand with only Sender set; the string overload below also
    /// fills in Argument.
    /// </summary>
    public virtual void ExecuteChangeBoxDescription () {
        HeroBoxContainer.ChangeBoxDescription.OnNext(new ChangeBoxDescriptionCommand() { Sender = HeroBoxContainer });
    }

    /// <summary>
    /// Pushes an OnInitBoxModelCommand with the container model as Sender; no handler for it is
    /// bound in this class.
    /// </summary>
    public virtual void ExecuteOnInitBoxModel () {
        HeroBoxContainer.OnInitBoxModel.OnNext(new OnInitBoxModelCommand() { Sender = HeroBoxContainer });
    }

    public virtual void ExecuteChangeBoxDescription (string arg) {
        HeroBoxContainer.ChangeBoxDescription.OnNext(new ChangeBoxDescriptionCommand() { Sender = HeroBoxContainer , Argument = arg });
    }
}
