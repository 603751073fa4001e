/*
 * Gives a confirmation popup whose view model carries yes and no button captions, a title, centre
 * and bottom messages, and a collection of item view models. When a view model is set up,
 * InitializeViewModel seeds its text properties from the serialized inspector strings. Bind then
 * wires each part whose _Bind* toggle is on: Text labels follow their properties, and child views
 * are created under a parent transform as items are added or removed. The empty virtual callbacks
 * are hooks for a subclass to fill. The two Execute methods push commands into the view model's
 * streams through PopupConfirmItems, so a view model must be attached before they are called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


public class PopupConfirmItemsViewBase : ViewBase {
    /// <summary>
    /// Inspector values for the view model's properties; they are read only in InitializeViewModel,
    /// so changing them afterwards has no effect until that method runs again.
    /// </summary>
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _ItemViewName;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _TextYes;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _TextNo;
    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _Title;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public string _CenterMessage;
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public string _BottomMessage;
    /// <summary>
    /// Passed as the only-when-changed flag when TextNoChanged is bound; FormerlySerializedAs lets
    /// Unity load a value saved under the name given in the attribute.
    /// </summary>
    [FormerlySerializedAs("_TextNoonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("TextNo")]
    protected bool _TextNoOnlyWhenChanged;
    [SerializeField]
    [HideInInspector]
    [UFGroup("TextYes")]
    [FormerlySerializedAs("_TextYesonlyWhenChanged")]
    protected bool _TextYesOnlyWhenChanged;
    /// <summary>
    /// Label that shows TextYes; it is bound only when _BindTextYes is on, the same toggle that
    /// gates the TextYesChanged callback.
    /// </summary>
    [FormerlySerializedAs("_TextYesinput")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("TextYes")]
    protected Text _TextYesInput;
    [SerializeField]
    [FormerlySerializedAs("_TextNoinput")]
    [HideInInspector]
    [UFGroup("TextNo")]
    protected Text _TextNoInput;
    /// <summary>
    /// Transform under which item views are created; _ItemsViewFirst is passed with it to
    /// BindToViewCollection.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_Itemsparent")]
    [HideInInspector]
    [UFGroup("Items")]
    protected Transform _ItemsParent;
    [FormerlySerializedAs("_ItemsviewFirst")]
    [SerializeField]
    [HideInInspector]
    [UFGroup("Items")]
    protected bool _ItemsViewFirst;
    [FormerlySerializedAs("_Titleinput")]
    [HideInInspector]
    [UFGroup("Title")]
    [SerializeField]
    protected Text _TitleInput;
    [HideInInspector]
    [UFGroup("CenterMessage")]
    [FormerlySerializedAs("_CenterMessageinput")]
    [SerializeField]
    protected Text _CenterMessageInput;
    [UFGroup("BottomMessage")]
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_BottomMessageinput")]
    protected Text _BottomMessageInput;
    /// <summary>
    /// Per-part switches read in Bind; for example, setting _BindTextNo to false leaves
    /// _TextNoInput unbound and TextNoChanged unsubscribed.
    /// </summary>
    [UFToggleGroup("TextNo")]
    [HideInInspector]
    public bool _BindTextNo = true;
    [HideInInspector]
    [UFToggleGroup("TextYes")]
    public bool _BindTextYes = true;
    [HideInInspector]
    [UFToggleGroup("Items")]
    public bool _BindItems = true;
    [HideInInspector]
    [UFToggleGroup("Title")]
    public bool _BindTitle = true;
    [UFToggleGroup("CenterMessage")]
    [HideInInspector]
    public bool _BindCenterMessage = true;
    [UFToggleGroup("BottomMessage")]
    [HideInInspector]
    public bool _BindBottomMessage = true;

    public override string DefaultIdentifier {
        get {
            {
                return base.DefaultIdentifier;
            }
        }
    }

    /// <summary>
    /// Tells the framework which view model type this view expects; PopupConfirmItems casts to the
    /// same type.
    /// </summary>
    public override Type ViewModelType {
        get {
            {
                return typeof(PopupConfirmItemsViewModel);
            }
        }
    }

    /// <summary>
    /// Typed access to ViewModelObject; the cast throws InvalidCastException if another view model
    /// type is attached and yields null when none is.
    /// </summary>
    public PopupConfirmItemsViewModel PopupConfirmItems {
        get {
            {
                return ((PopupConfirmItemsViewModel)(ViewModelObject));
            }
        }
    }

    /// <summary>
    /// Copies the six inspector strings into the view model after the base setup; _ItemViewName is
    /// stored on the view model, but nothing in this class binds it.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((PopupConfirmItemsViewModel)(model));
        vm.ItemViewName = _ItemViewName;
        vm.TextYes = _TextYes;
        vm.TextNo = _TextNo;
        vm.Title = _Title;
        vm.CenterMessage = _CenterMessage;
        vm.BottomMessage = _BottomMessage;
    }

    /// <summary>
    /// Runs base.Bind first, then wires each enabled part. TextYes and TextNo each get two
    /// bindings, a property callback to the virtual handler and a label binding to the Text
    /// component, so one toggle controls both.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (_BindTextNo) {
            ViewBindings.BindProperty(this, PopupConfirmItems.TextNoProperty, TextNoChanged, _TextNoOnlyWhenChanged);
        }
        if (_BindTextYes) {
            ViewBindings.BindProperty(this, PopupConfirmItems.TextYesProperty, TextYesChanged, _TextYesOnlyWhenChanged);
        }
        if (_BindTextYes) {
            UGUIExtensions.BindTextToProperty(this, _TextYesInput, PopupConfirmItems.TextYesProperty);
        }
        if (_BindTextNo) {
            UGUIExtensions.BindTextToProperty(this, _TextNoInput, PopupConfirmItems.TextNoProperty);
        }
        if (_BindItems) {
            // Item views come from ItemsCreateView and are parented to _ItemsParent; ItemsAdded
            // and ItemsRemoved are the callbacks handed over for additions and removals.
            ViewBindings.BindToViewCollection(this, PopupConfirmItems.Items, ItemsCreateView, ItemsAdded, ItemsRemoved, _ItemsParent, _ItemsViewFirst);
        }
        if (_BindTitle) {
            UGUIExtensions.BindTextToProperty(this, _TitleInput, PopupConfirmItems.TitleProperty);
        }
        if (_BindCenterMessage) {
            UGUIExtensions.BindTextToProperty(this, _CenterMessageInput, PopupConfirmItems.CenterMessageProperty);
        }
        if (_BindBottomMessage) {
            UGUIExtensions.BindTextToProperty(this, _BottomMessageInput, PopupConfirmItems.BottomMessageProperty);
        }
    }

    public virtual void TextNoChanged(string arg1) {
    }

    public virtual void TextYesChanged(string arg1) {
    }

    /// <summary>
    /// Default factory for item views; override it to build item views differently for a given item
    /// view model.
    /// </summary>
    public virtual ViewBase ItemsCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }

    public virtual void ItemsAdded(ViewBase view) {
    }

    public virtual void ItemsRemoved(ViewBase view) {
    }

    /// <summary>
    /// Sends a ConfirmNoCommand into the ConfirmNo stream with this view's view model as Sender;
    /// nothing here waits for or checks a result.
    /// </summary>
    public virtual void ExecuteConfirmNo() {
        PopupConfirmItems.ConfirmNo.OnNext(new ConfirmNoCommand() {
                Sender = PopupConfirmItems
            });
    }

    public virtual void ExecuteConfirmYes() {
        PopupConfirmItems.ConfirmYes.OnNext(new ConfirmYesCommand() {
                Sender = PopupConfirmItems
            });
    }
}
