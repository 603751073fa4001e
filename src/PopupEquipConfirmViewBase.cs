/*
 * Gives the view for an equipment confirmation popup: yes and no captions, a title, centre and
 * bottom messages, an IsSpecial flag, a BagOfEquipUseCase value and a collection of equip view
 * models. InitializeViewModel seeds seven view model properties from serialized inspector fields.
 * Bind then connects each part whose _Bind* toggle is on: Text labels follow their properties,
 * equip views are created under a parent transform, and executions of the two popup confirm
 * commands are passed to overridable handlers. The Execute methods push commands into the view
 * model's streams through PopupEquipConfirm, so a view model must be attached before they are
 * called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using UnityEngine.Serialization;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


public class PopupEquipConfirmViewBase : ViewBase {
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _TextNo;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _TextYes;
    /// <summary>
    /// Copied into the view model but bound to no UI element in this class; the same holds for
    /// _UseCase.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public bool _IsSpecial;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Title;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _BottomMessage;
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public string _CenterMessage;
    /// <summary>
    /// BagOfEquipUseCase value assigned as it stands to the view model's UseCase.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public BagOfEquipUseCase _UseCase;
    [UFGroup("BottomMessage")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_BottomMessageinput")]
    protected Text _BottomMessageInput;
    /// <summary>
    /// Parent transform for created equip views; _EquipsViewFirst is passed with it to
    /// BindToViewCollection.
    /// </summary>
    [UFGroup("Equips")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_Equipsparent")]
    protected Transform _EquipsParent;
    [UFGroup("Equips")]
    [SerializeField]
    [FormerlySerializedAs("_EquipsviewFirst")]
    [HideInInspector]
    protected bool _EquipsViewFirst;
    [UFGroup("TextYes")]
    [SerializeField]
    [FormerlySerializedAs("_TextYesinput")]
    [HideInInspector]
    protected Text _TextYesInput;
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_TextNoinput")]
    [UFGroup("TextNo")]
    protected Text _TextNoInput;
    /// <summary>
    /// Passed as the only-when-changed flag of the TextNoChanged property binding;
    /// FormerlySerializedAs lets Unity load a value saved under the name given in the attribute.
    /// </summary>
    [UFGroup("TextNo")]
    [SerializeField]
    [FormerlySerializedAs("_TextNoonlyWhenChanged")]
    [HideInInspector]
    protected bool _TextNoOnlyWhenChanged;
    [SerializeField]
    [HideInInspector]
    [UFGroup("TextYes")]
    [FormerlySerializedAs("_TextYesonlyWhenChanged")]
    protected bool _TextYesOnlyWhenChanged;
    [UFGroup("CenterMessage")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_CenterMessageinput")]
    protected Text _CenterMessageInput;
    [SerializeField]
    [HideInInspector]
    [UFGroup("Title")]
    [FormerlySerializedAs("_Titleinput")]
    protected Text _TitleInput;
    [HideInInspector]
    [UFToggleGroup("BottomMessage")]
    public bool _BindBottomMessage = true;
    [UFToggleGroup("Equips")]
    [HideInInspector]
    public bool _BindEquips = true;
    [HideInInspector]
    [UFToggleGroup("TextYes")]
    public bool _BindTextYes = true;
    [HideInInspector]
    [UFToggleGroup("TextNo")]
    public bool _BindTextNo = true;
    [HideInInspector]
    [UFToggleGroup("CenterMessage")]
    public bool _BindCenterMessage = true;
    [UFToggleGroup("Title")]
    [HideInInspector]
    public bool _BindTitle = true;
    /// <summary>
    /// These two toggle command-executed bindings rather than property bindings: when on,
    /// PopupConfirmNoExecuted or PopupConfirmYesExecuted is subscribed to executions of the
    /// matching command.
    /// </summary>
    [UFToggleGroup("PopupConfirmNo")]
    [HideInInspector]
    public bool _BindPopupConfirmNo = true;
    [UFToggleGroup("PopupConfirmYes")]
    [HideInInspector]
    public bool _BindPopupConfirmYes = true;

    public override string DefaultIdentifier {
        get {
            {
                return base.DefaultIdentifier;
            }
        }
    }

    /// <summary>
    /// Tells the framework which view model type to pair with this view; PopupEquipConfirm casts to
    /// the same type.
    /// </summary>
    public override Type ViewModelType {
        get {
            {
                return typeof(PopupEquipConfirmViewModel);
            }
        }
    }

    /// <summary>
    /// Typed access to ViewModelObject; the cast throws InvalidCastException for a different view
    /// model type and yields null when none is attached.
    /// </summary>
    public PopupEquipConfirmViewModel PopupEquipConfirm {
        get {
            {
                return ((PopupEquipConfirmViewModel)(ViewModelObject));
            }
        }
    }

    /// <summary>
    /// Seeds the view model after base setup; each assignment overwrites whatever value the base
    /// initialisation left in that property.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((PopupEquipConfirmViewModel)(model));
        vm.TextNo = _TextNo;
        vm.TextYes = _TextYes;
        vm.IsSpecial = _IsSpecial;
        vm.Title = _Title;
        vm.BottomMessage = _BottomMessage;
        vm.CenterMessage = _CenterMessage;
        vm.UseCase = _UseCase;
    }

    /// <summary>
    /// Runs base.Bind first. _BindTextNo and _BindTextYes each gate two bindings, a Text label and
    /// a property callback, so turning one off drops both.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindBottomMessage) {
            UGUIExtensions.BindTextToProperty(this, _BottomMessageInput, PopupEquipConfirm.BottomMessageProperty);
        }
        if (_BindEquips) {
            // Equip views come from EquipsCreateView and are parented to _EquipsParent;
            // EquipsAdded and EquipsRemoved are the callbacks for additions and removals.
            ViewBindings.BindToViewCollection(this, PopupEquipConfirm.Equips, EquipsCreateView, EquipsAdded, EquipsRemoved, _EquipsParent, _EquipsViewFirst);
        }
        if (_BindTextYes) {
            UGUIExtensions.BindTextToProperty(this, _TextYesInput, PopupEquipConfirm.TextYesProperty);
        }
        if (_BindTextNo) {
            UGUIExtensions.BindTextToProperty(this, _TextNoInput, PopupEquipConfirm.TextNoProperty);
        }
        if (_BindTextNo) {
            ViewBindings.BindProperty(this, PopupEquipConfirm.TextNoProperty, TextNoChanged, _TextNoOnlyWhenChanged);
        }
        if (_BindTextYes) {
            ViewBindings.BindProperty(this, PopupEquipConfirm.TextYesProperty, TextYesChanged, _TextYesOnlyWhenChanged);
        }
        if (_BindCenterMessage) {
            UGUIExtensions.BindTextToProperty(this, _CenterMessageInput, PopupEquipConfirm.CenterMessageProperty);
        }
        if (_BindTitle) {
            UGUIExtensions.BindTextToProperty(this, _TitleInput, PopupEquipConfirm.TitleProperty);
        }
        // The handler receives the executed command object, so an override can inspect its Sender.
        if (_BindPopupConfirmNo) {
            ViewBindings.BindCommandExecuted(this, PopupEquipConfirm.PopupConfirmNo, PopupConfirmNoExecuted);
        }
        if (_BindPopupConfirmYes) {
            ViewBindings.BindCommandExecuted(this, PopupEquipConfirm.PopupConfirmYes, PopupConfirmYesExecuted);
        }
    }

    /// <summary>
    /// Default factory for equip views; override it to build equip views differently.
    /// </summary>
    public virtual ViewBase EquipsCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }

    public virtual void EquipsAdded(ViewBase view) {
    }

    public virtual void EquipsRemoved(ViewBase view) {
    }

    public virtual void TextNoChanged(string arg1) {
    }

    public virtual void TextYesChanged(string arg1) {
    }

    public virtual void PopupConfirmNoExecuted(PopupConfirmNoCommand command) {
    }

    public virtual void PopupConfirmYesExecuted(PopupConfirmYesCommand command) {
    }

    /// <summary>
    /// Sends a PopupConfirmYesCommand with this view model as Sender; if _BindPopupConfirmYes was
    /// on during Bind, PopupConfirmYesExecuted is subscribed to its execution.
    /// </summary>
    public virtual void ExecutePopupConfirmYes() {
        PopupEquipConfirm.PopupConfirmYes.OnNext(new PopupConfirmYesCommand() {
                Sender = PopupEquipConfirm
            });
    }

    public virtual void ExecutePopupConfirmNo() {
        PopupEquipConfirm.PopupConfirmNo.OnNext(new PopupConfirmNoCommand() {
                Sender = PopupEquipConfirm
            });
    }

    /// <summary>
    /// This is the only command here with an Execute method but no executed binding or toggle; it
    /// just pushes a LoadPopupConfirmEquipCommand with this view model as Sender.
    /// </summary>
    public virtual void ExecuteLoadPopupConfirmEquip() {
        PopupEquipConfirm.LoadPopupConfirmEquip.OnNext(new LoadPopupConfirmEquipCommand() {
                Sender = PopupEquipConfirm
            });
    }
}
