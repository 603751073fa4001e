/*
 * Drives a popup that lists currency tickets next to a title, a message and yes/no captions. The
 * inspector strings are copied into a PopupMoneyUseViewModel on initialization; Tickets has no
 * inspector value, so the list holds whatever the model already contains. During Bind, the four
 * strings go to UI Text components, and TextYes and TextNo also reach change hooks. The Tickets
 * collection is mirrored as child views under a parent transform through the create, added and
 * removed hooks. Each child wraps a MoneyInUseViewModel, the model type of MoneyInUseViewBase.
 */
using System;
using UnityEngine;
using DG.Tweening;
using JsonFx.Json;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Serialization;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Attributes;
using UniRx;
using uFrame.Attributes;
#pragma warning disable AccessToDisposedClosure
#pragma warning disable CS0108
#pragma warning disable CS0649
#pragma warning disable CS1693
public partial class @PopupMoneyUseViewBase : ViewBase {

    /// <summary>
    /// The View Model properties for PopupMoneyUse
    /// </summary>
    /// <param name="Title">
    /// </param>
    /// <param name="Tickets">
    /// </param>
    /// <param name="TextNo">
    /// </param>
    /// <param name="TextYes">
    /// </param>
    /// <param name="Message">
    /// </param>
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_Title ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_TextNo ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_TextYes ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_Message ;
    [SerializeField, UFGroup("TextYes"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TextYesinput")]
    protected UnityEngine.UI.Text @_TextYesInput ;
    [SerializeField, UFGroup("TextNo"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TextNoinput")]
    protected UnityEngine.UI.Text @_TextNoInput ;
    /// <summary>
    /// Transform that receives the child views created for the Tickets collection.
    /// </summary>
    [SerializeField, UFGroup("Tickets"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Ticketsparent")]
    protected UnityEngine.Transform @_TicketsParent ;
    /// <summary>
    /// Passed unchanged to BindToViewCollection as its final argument, next to the parent
    /// transform.
    /// </summary>
    [SerializeField, UFGroup("Tickets"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TicketsviewFirst")]
    protected bool @_TicketsViewFirst ;
    [SerializeField, UFGroup("TextNo"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TextNoonlyWhenChanged")]
    protected bool @_TextNoOnlyWhenChanged ;
    [SerializeField, UFGroup("Title"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Titleinput")]
    protected UnityEngine.UI.Text @_TitleInput ;
    [SerializeField, UFGroup("Message"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Messageinput")]
    protected UnityEngine.UI.Text @_MessageInput ;
    [SerializeField, UFGroup("TextYes"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TextYesonlyWhenChanged")]
    protected bool @_TextYesOnlyWhenChanged ;
    /// <summary>
    /// _BindTextYes and _BindTextNo each gate two bindings in Bind, the Text label and the change
    /// hook, so clearing either flag drops both.
    /// </summary>
    [UFToggleGroup("TextYes"), HideInInspector]
    public bool @_BindTextYes = true ;
    [UFToggleGroup("TextNo"), HideInInspector]
    public bool @_BindTextNo = true ;
    [UFToggleGroup("Tickets"), HideInInspector]
    public bool @_BindTickets = true ;
    [UFToggleGroup("Title"), HideInInspector]
    public bool @_BindTitle = true ;
    [UFToggleGroup("Message"), HideInInspector]
    public bool @_BindMessage = true ;
    #region Properties
    public override string DefaultIdentifier {
        get  {
            return base.DefaultIdentifier;
        }
    }
    public override Type ViewModelType {
        get  {
            return typeof (PopupMoneyUseViewModel);
        }
    }
    /// <summary>
    /// Returns null while no model is attached, and throws InvalidCastException if the attached
    /// model is not a PopupMoneyUseViewModel.
    /// </summary>
    public PopupMoneyUseViewModel PopupMoneyUse {
        get  {
            return ((PopupMoneyUseViewModel)(ViewModelObject));
        }
    }
    #endregion
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // Only the four strings are assigned after the base call. Tickets is left alone, so its
        // entries come from whatever fills the model's collection.
        var castedViewModel = ((PopupMoneyUseViewModel)(model));
        castedViewModel.Title = this._Title;
        castedViewModel.TextNo = this._TextNo;
        castedViewModel.TextYes = this._TextYes;
        castedViewModel.Message = this._Message;
    }
    public override void Bind() {
        base.Bind();
        if (_BindTextYes) {
            // Writes the TextYes caption into its label. The same flag also attaches
            // TextYesChanged further down.
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_TextYesInput ,PopupMoneyUse.TextYesProperty );
        }
        if (_BindTextNo) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_TextNoInput ,PopupMoneyUse.TextNoProperty );
        }
        if (_BindTickets) {
            // Each MoneyInUseViewModel in Tickets gets a view from TicketsCreateView, placed under
            // _TicketsParent. TicketsAdded and TicketsRemoved are called with those views as
            // entries come and go.
            ViewBindings.BindToViewCollection<MoneyInUseViewModel>(this, PopupMoneyUse.Tickets
                , TicketsCreateView, TicketsAdded, TicketsRemoved
                , _TicketsParent, _TicketsViewFirst
            );
        }
        // This is a second binding on TextNo: the label above already shows the caption, and this
        // one adds the TextNoChanged hook for further reactions.
        if (_BindTextNo) {
            ViewBindings.BindProperty<string>(this ,PopupMoneyUse.TextNoProperty ,TextNoChanged ,_TextNoOnlyWhenChanged );
        }
        if (_BindTitle) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_TitleInput ,PopupMoneyUse.TitleProperty );
        }
        if (_BindMessage) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_MessageInput ,PopupMoneyUse.MessageProperty );
        }
        if (_BindTextYes) {
            // Same pairing for TextYes, with the label binding made earlier under the same flag.
            ViewBindings.BindProperty<string>(this ,PopupMoneyUse.TextYesProperty ,TextYesChanged ,_TextYesOnlyWhenChanged );
        }
    }
    /// <summary>
    /// Create a view for a Tickets from MoneyInUseViewModel
    /// </summary>
    /// <param name="viewModel">
    /// </param>
    /// <returns>
    /// </returns>
    public virtual ViewBase TicketsCreateView(ViewModel viewModel) {
        // By default the child is built through InstantiateView from the entry's model; an
        // override can return a different view for each ticket.
        return InstantiateView(viewModel);

    }
    /// <summary>
    /// Called when a Tickets view is added
    /// </summary>
    /// <returns>
    /// </returns>
    public virtual void TicketsAdded(ViewBase view) {
    }
    /// <summary>
    /// Called when a Tickets view is removed
    /// </summary>
    /// <returns>
    /// </returns>
    public virtual void TicketsRemoved(ViewBase view) {
    }
    /// <summary>
    /// Called when TextNoChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void TextNoChanged(string @arg1) {
    }
    /// <summary>
    /// Called when TextYesChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void TextYesChanged(string @arg1) {
    }
}
