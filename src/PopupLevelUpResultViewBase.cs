/*
 * Connects a level-up result popup's view to its PopupLevelUpResultViewModel. InitializeViewModel
 * copies the header title, the old and new UserHero values and the model of an assigned hero icon
 * view from the inspector into the view model. Bind then subscribes handlers, a button and a view
 * collection, and each group runs only when its own _Bind flag is set. The virtual handler methods
 * are empty hooks for a subclass to override, while the Execute methods push new command objects
 * onto the view model's command streams.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


public class PopupLevelUpResultViewBase : ViewBase {
    public PopupLevelUpResultViewBase () { }
    public override System.String DefaultIdentifier { get { return base.DefaultIdentifier; }
    }
    public override Type ViewModelType { get { return typeof(PopupLevelUpResultViewModel); }
    }
    /// <summary>
    /// This is a cast rather than an as-conversion, so a bound model of another type throws
    /// InvalidCastException instead of giving null.
    /// </summary>
    public PopupLevelUpResultViewModel PopupLevelUpResult { get { return ((PopupLevelUpResultViewModel)(this.ViewModelObject)); }
    }
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var casted = (PopupLevelUpResultViewModel)model;
        casted.HeaderTitle = this._HeaderTitle;
        casted.OldUserHero = this._OldUserHero;
        // The model is fetched from the referenced view. The as-cast leaves BaseHeroIcon null both
        // when no view is assigned and when that view's model is not a HeroIconViewModel.
        casted.BaseHeroIcon = ((this._BaseHeroIcon == null) ? null : (ViewService.FetchViewModel(this._BaseHeroIcon) as HeroIconViewModel));
        casted.NewUserHero = this._NewUserHero;
    }
    public override void Bind() {
        base.Bind();
        // Each block runs only when its inspector toggle is set. Every toggle defaults to true, so
        // a fresh component makes all the bindings listed here.
        if (_BindBaseHeroIcon) {
            this.BindProperty(PopupLevelUpResult.BaseHeroIconProperty, BaseHeroIconChanged, _BaseHeroIconOnlyWhenChanged);
        }
        // _BindOnConfirmYes gates two bindings, this handler and the button binding further down,
        // so turning it off detaches both OnConfirmYesExecuted and _OnConfirmYesButton.
        if (_BindOnConfirmYes) {
            this.BindCommandExecuted(PopupLevelUpResult.OnConfirmYes, OnConfirmYesExecuted);
        }
        if (_BindMaterials) {
            // Views for Materials entries come from MaterialsCreateView and are placed under
            // _MaterialsParent. MaterialsAdded and MaterialsRemoved are the hooks for each view.
            this.BindToViewCollection(PopupLevelUpResult.Materials, MaterialsCreateView, MaterialsAdded, MaterialsRemoved, _MaterialsParent, _MaterialsViewFirst);
        }
        if (_BindHeaderTitle) {
            this.BindProperty(PopupLevelUpResult.HeaderTitleProperty, HeaderTitleChanged, _HeaderTitleOnlyWhenChanged);
        }
        if (_BindOnConfirmYes) {
            this.BindButtonToCommand(this._OnConfirmYesButton, PopupLevelUpResult.OnConfirmYes);
        }
        if (_BindOnPopupLoadBaseAnim) {
            this.BindCommandExecuted(PopupLevelUpResult.OnPopupLoadBaseAnim, OnPopupLoadBaseAnimExecuted);
        }
    }
    public virtual void BaseHeroIconChanged(HeroIconViewModel arg1) { }
    public virtual void OnConfirmYesExecuted(OnConfirmYesCommand command) { }
    /// <summary>
    /// The default creation hands the entry's view model to InstantiateView. Override it to change
    /// how each material view is built.
    /// </summary>
    public virtual ViewBase MaterialsCreateView(ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }
    public virtual void MaterialsAdded(ViewBase view) { }
    public virtual void MaterialsRemoved(ViewBase view) { }
    public virtual void HeaderTitleChanged(System.String arg1) { }
    public virtual void OnPopupLoadBaseAnimExecuted(OnPopupLoadBaseAnimCommand command) { }

    /// <summary>
    /// Bind wires no button or handler to OnConfirmNo, InitPopupModel or OnPopupLoadNewAnim, so for
    /// those commands the Execute methods here are how this view raises them.
    /// </summary>
    public virtual void ExecuteOnConfirmYes() {
        PopupLevelUpResult.OnConfirmYes.OnNext(new OnConfirmYesCommand() {
                Sender = PopupLevelUpResult
        });
    }
    public virtual void ExecuteOnConfirmNo() {
        PopupLevelUpResult.OnConfirmNo.OnNext(new OnConfirmNoCommand() {
                Sender = PopupLevelUpResult
        });
    }
    public virtual void ExecuteInitPopupModel() {
        PopupLevelUpResult.InitPopupModel.OnNext(new InitPopupModelCommand() {
                Sender = PopupLevelUpResult
        });
    }
    public virtual void ExecuteOnPopupLoadBaseAnim() {
        PopupLevelUpResult.OnPopupLoadBaseAnim.OnNext(new OnPopupLoadBaseAnimCommand() {
                Sender = PopupLevelUpResult
        });
    }
    public virtual void ExecuteOnPopupLoadNewAnim() {
        PopupLevelUpResult.OnPopupLoadNewAnim.OnNext(new OnPopupLoadNewAnimCommand() {
                Sender = PopupLevelUpResult
        });
    }
    /// <summary>
    /// Raises the same command as the parameterless overload but also carries the given hero
    /// animation model in Argument. OnPopupLoadBaseAnimExecuted receives both forms.
    /// </summary>
    public virtual void ExecuteOnPopupLoadBaseAnim(HeroAnimationViewModel arg ) {
        PopupLevelUpResult.OnPopupLoadBaseAnim.OnNext(new OnPopupLoadBaseAnimCommand() {
                Sender = PopupLevelUpResult,
                        Argument = arg,
        });
    }
    public virtual void ExecuteOnPopupLoadNewAnim(HeroAnimationViewModel arg ) {
        PopupLevelUpResult.OnPopupLoadNewAnim.OnNext(new OnPopupLoadNewAnimCommand() {
                Sender = PopupLevelUpResult,
                        Argument = arg,
        });
    }

    /// <summary>
    /// These serialized values are copied into the model once, in InitializeViewModel. Editing them
    /// afterwards does not reach the model through this class.
    /// </summary>
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public System.String _HeaderTitle;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public UserHero _OldUserHero;
    /// <summary>
    /// Holds a view, not a view model. InitializeViewModel reads the view's model.
    /// </summary>
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public ViewBase _BaseHeroIcon;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public UserHero _NewUserHero;
    /// <summary>
    /// Passed as the onlyWhenChanged argument of the BaseHeroIcon BindProperty call.
    /// FormerlySerializedAs lets Unity load a value stored under the name given in the attribute.
    /// </summary>
    [SerializeField]
    [UFGroup("BaseHeroIcon")]
    [FormerlySerializedAs("_BaseHeroIcononlyWhenChanged")]
    [HideInInspector]
    protected System.Boolean _BaseHeroIconOnlyWhenChanged;
    /// <summary>
    /// Parent transform and ordering flag handed to BindToViewCollection for Materials.
    /// </summary>
    [SerializeField]
    [UFGroup("Materials")]
    [FormerlySerializedAs("_Materialsparent")]
    [HideInInspector]
    protected Transform _MaterialsParent;
    [SerializeField]
    [UFGroup("Materials")]
    [FormerlySerializedAs("_MaterialsviewFirst")]
    [HideInInspector]
    protected System.Boolean _MaterialsViewFirst;
    [SerializeField]
    [UFGroup("HeaderTitle")]
    [FormerlySerializedAs("_HeaderTitleonlyWhenChanged")]
    [HideInInspector]
    protected System.Boolean _HeaderTitleOnlyWhenChanged;
    [SerializeField]
    [UFGroup("OnConfirmYes")]
    [FormerlySerializedAs("_OnConfirmYesbutton")]
    [HideInInspector]
    protected Button _OnConfirmYesButton;
    /// <summary>
    /// These toggles are read in Bind. Changing one later does not undo or add bindings already
    /// made.
    /// </summary>
    [UFToggleGroup("BaseHeroIcon")]
    [HideInInspector]
    public bool _BindBaseHeroIcon = true;
    [UFToggleGroup("OnConfirmYes")]
    [HideInInspector]
    public bool _BindOnConfirmYes = true;
    [UFToggleGroup("Materials")]
    [HideInInspector]
    public bool _BindMaterials = true;
    [UFToggleGroup("HeaderTitle")]
    [HideInInspector]
    public bool _BindHeaderTitle = true;
    [UFToggleGroup("OnPopupLoadBaseAnim")]
    [HideInInspector]
    public bool _BindOnPopupLoadBaseAnim = true;
}
