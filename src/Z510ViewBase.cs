/*
 * Gives a view for a Z510ViewModel with header, footer and message text and a collection of item
 * view models. InitializeViewModel seeds Message, Header, Footer and ItemViewName from inspector
 * fields. Bind then does the following for each enabled _Bind* toggle: it creates item views under
 * _ItemsParent, keeps three Text labels in step with the texts, and subscribes ReloadZ510Executed
 * to the ReloadZ510 command. ExecuteReloadZ510 sends that command with the view model as Sender,
 * so a bound handler also sees reloads that this view triggers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


public class Z510ViewBase : ViewBase {
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Message;
    [UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public string _Header;
    [HideInInspector]
    [UFGroup("View Model Properties")]
    [SerializeField]
    public string _Footer;
    /// <summary>
    /// Copied into the view model, but not bound or read anywhere else in this class.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public string _ItemViewName;
    [FormerlySerializedAs("_Itemsparent")]
    [HideInInspector]
    [UFGroup("Items")]
    [SerializeField]
    protected Transform _ItemsParent;
    [SerializeField]
    [UFGroup("Items")]
    [FormerlySerializedAs("_ItemsviewFirst")]
    [HideInInspector]
    protected bool _ItemsViewFirst;
    [FormerlySerializedAs("_Headerinput")]
    [SerializeField]
    [UFGroup("Header")]
    [HideInInspector]
    protected Text _HeaderInput;
    [FormerlySerializedAs("_Footerinput")]
    [HideInInspector]
    [UFGroup("Footer")]
    [SerializeField]
    protected Text _FooterInput;
    [FormerlySerializedAs("_Messageinput")]
    [SerializeField]
    [UFGroup("Message")]
    [HideInInspector]
    protected Text _MessageInput;
    [HideInInspector]
    [UFToggleGroup("Items")]
    public bool _BindItems = true;
    /// <summary>
    /// Gates only the command-executed subscription; ExecuteReloadZ510 still sends the command when
    /// this is false.
    /// </summary>
    [UFToggleGroup("ReloadZ510")]
    [HideInInspector]
    public bool _BindReloadZ510 = true;
    [HideInInspector]
    [UFToggleGroup("Header")]
    public bool _BindHeader = true;
    [UFToggleGroup("Footer")]
    [HideInInspector]
    public bool _BindFooter = true;
    [UFToggleGroup("Message")]
    [HideInInspector]
    public bool _BindMessage = true;

    public override string DefaultIdentifier {
        get {
            {
                return base.DefaultIdentifier;
            }
        }
    }

    public override Type ViewModelType {
        get {
            {
                return typeof(Z510ViewModel);
            }
        }
    }

    /// <summary>
    /// Typed access to ViewModelObject; the cast throws InvalidCastException for another view model
    /// type and yields null when none is attached.
    /// </summary>
    public Z510ViewModel Z510 {
        get {
            {
                return ((Z510ViewModel)(ViewModelObject));
            }
        }
    }

    /// <summary>
    /// Runs the base setup before overwriting the four properties with the inspector values.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((Z510ViewModel)(model));
        vm.Message = _Message;
        vm.Header = _Header;
        vm.Footer = _Footer;
        vm.ItemViewName = _ItemViewName;
    }

    public override void Bind() {
        base.Bind();
        if (_BindItems) {
            // Item views come from ItemsCreateView and are parented to _ItemsParent, with
            // ItemsAdded and ItemsRemoved as the add and remove callbacks.
            ViewBindings.BindToViewCollection(this, Z510.Items, ItemsCreateView, ItemsAdded, ItemsRemoved, _ItemsParent, _ItemsViewFirst);
        }
        if (_BindReloadZ510) {
            ViewBindings.BindCommandExecuted(this, Z510.ReloadZ510, ReloadZ510Executed);
        }
        if (_BindHeader) {
            UGUIExtensions.BindTextToProperty(this, _HeaderInput, Z510.HeaderProperty);
        }
        if (_BindFooter) {
            UGUIExtensions.BindTextToProperty(this, _FooterInput, Z510.FooterProperty);
        }
        if (_BindMessage) {
            UGUIExtensions.BindTextToProperty(this, _MessageInput, Z510.MessageProperty);
        }
    }

    /// <summary>
    /// Default item view factory; override this to build item views differently, and override
    /// ItemsAdded or ItemsRemoved to react to views being added or removed.
    /// </summary>
    public virtual ViewBase ItemsCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }

    public virtual void ItemsAdded(ViewBase view) {
    }

    public virtual void ItemsRemoved(ViewBase view) {
    }

    public virtual void ReloadZ510Executed(ReloadZ510Command command) {
    }

    /// <summary>
    /// Pushes a new ReloadZ510Command into the view model's ReloadZ510 stream; its Sender is the
    /// attached view model.
    /// </summary>
    public virtual void ExecuteReloadZ510() {
        Z510.ReloadZ510.OnNext(new ReloadZ510Command() {
                Sender = Z510
            });
    }
}
