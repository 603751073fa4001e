/*
 * Backs a single currency-ticket entry view. Inspector defaults for item id, currency type, count,
 * title, message and selection are pushed into a MoneyInUseViewModel, and then each property is
 * wired to a label or a change hook. InitializeViewModel has to run before Bind, because Bind
 * reads reactive properties off the model that the typed accessor casts from ViewModelObject.
 * Title and Message drive UI Text components directly, while ItemId, Type, Number and IsSelect
 * only reach empty virtual hooks that a subclass overrides. ExecuteSelectThisTicket works the
 * other way, publishing a command from the view into the model.
 */
using System;
using UnityEngine;
using DG.Tweening;
using JsonFx.Json;
using Newtonsoft.Json;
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
public partial class @MoneyInUseViewBase : ViewBase {

    /// <summary>
    /// The View Model properties for MoneyInUse
    /// </summary>
    /// <param name="ItemId">
    /// </param>
    /// <param name="Type">
    /// </param>
    /// <param name="Number">
    /// </param>
    /// <param name="Title">
    /// </param>
    /// <param name="Message">
    /// </param>
    /// <param name="IsSelect">
    /// </param>
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public long @_ItemId ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public @CurrencyType @_Type ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public int @_Number ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_Title ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_Message ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public bool @_IsSelect ;
    /// <summary>
    /// Each OnlyWhenChanged flag is handed unchanged to BindProperty as its final argument.
    /// FormerlySerializedAs keeps values that were saved under the older lower-case field name.
    /// </summary>
    [SerializeField, UFGroup("ItemId"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_ItemIdonlyWhenChanged")]
    protected bool @_ItemIdOnlyWhenChanged ;
    /// <summary>
    /// Text component that BindTextToProperty keeps in step with Title, used only while _BindTitle
    /// is true.
    /// </summary>
    [SerializeField, UFGroup("Title"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Titleinput")]
    protected UnityEngine.UI.Text @_TitleInput ;
    [SerializeField, UFGroup("Message"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Messageinput")]
    protected UnityEngine.UI.Text @_MessageInput ;
    [SerializeField, UFGroup("Type"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TypeonlyWhenChanged")]
    protected bool @_TypeOnlyWhenChanged ;
    [SerializeField, UFGroup("Number"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_NumberonlyWhenChanged")]
    protected bool @_NumberOnlyWhenChanged ;
    [SerializeField, UFGroup("IsSelect"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsSelectonlyWhenChanged")]
    protected bool @_IsSelectOnlyWhenChanged ;
    /// <summary>
    /// Every _Bind flag defaults to true. Setting one false skips that property's whole block in
    /// Bind, so its label is not updated and its hook is never called.
    /// </summary>
    [UFToggleGroup("ItemId"), HideInInspector]
    public bool @_BindItemId = true ;
    [UFToggleGroup("Title"), HideInInspector]
    public bool @_BindTitle = true ;
    [UFToggleGroup("Message"), HideInInspector]
    public bool @_BindMessage = true ;
    [UFToggleGroup("Type"), HideInInspector]
    public bool @_BindType = true ;
    [UFToggleGroup("Number"), HideInInspector]
    public bool @_BindNumber = true ;
    [UFToggleGroup("IsSelect"), HideInInspector]
    public bool @_BindIsSelect = true ;
    #region Properties
    public override string DefaultIdentifier {
        get  {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// Reports MoneyInUseViewModel as this view's model type, and the MoneyInUse accessor below
    /// casts to the same type, so the two must agree.
    /// </summary>
    public override Type ViewModelType {
        get  {
            return typeof (MoneyInUseViewModel);
        }
    }
    /// <summary>
    /// Returns null while ViewModelObject is null, and throws InvalidCastException if a model of
    /// another type is attached.
    /// </summary>
    public MoneyInUseViewModel MoneyInUse {
        get  {
            return ((MoneyInUseViewModel)(ViewModelObject));
        }
    }
    #endregion
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // The values are assigned after the base call, so they replace whatever base
        // initialization left in these six properties. An int or bool never set in the inspector
        // writes 0 or false.
        var castedViewModel = ((MoneyInUseViewModel)(model));
        castedViewModel.ItemId = this._ItemId;
        castedViewModel.Type = this._Type;
        castedViewModel.Number = this._Number;
        castedViewModel.Title = this._Title;
        castedViewModel.Message = this._Message;
        castedViewModel.IsSelect = this._IsSelect;
    }
    public override void Bind() {
        // After the base bindings, every block below reads a property off MoneyInUse, so a model
        // must already be attached.
        base.Bind();
        if (_BindItemId) {
            // ItemId has no label; its value only reaches ItemIdChanged, which does nothing unless
            // overridden.
            ViewBindings.BindProperty<long>(this ,MoneyInUse.ItemIdProperty ,ItemIdChanged ,_ItemIdOnlyWhenChanged );
        }
        if (_BindTitle) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_TitleInput ,MoneyInUse.TitleProperty );
        }
        if (_BindMessage) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_MessageInput ,MoneyInUse.MessageProperty );
        }
        if (_BindType) {
            // The CurrencyType value goes only to TypeChanged, so showing the currency is up to a
            // subclass.
            ViewBindings.BindProperty<CurrencyType>(this ,MoneyInUse.TypeProperty ,TypeChanged ,_TypeOnlyWhenChanged );
        }
        if (_BindNumber) {
            ViewBindings.BindProperty<int>(this ,MoneyInUse.NumberProperty ,NumberChanged ,_NumberOnlyWhenChanged );
        }
        if (_BindIsSelect) {
            ViewBindings.BindProperty<bool>(this ,MoneyInUse.IsSelectProperty ,IsSelectChanged ,_IsSelectOnlyWhenChanged );
        }
    }
    /// <summary>
    /// Called when ItemIdChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void ItemIdChanged(long @arg1) {
    }
    /// <summary>
    /// Called when TypeChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void TypeChanged(@CurrencyType @arg1) {
    }
    /// <summary>
    /// Called when NumberChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void NumberChanged(int @arg1) {
    }
    /// <summary>
    /// Called when IsSelectChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void IsSelectChanged(bool @arg1) {
    }
    /// <summary>
    /// Convinence method for executing SelectThisTicket on MoneyInUse
    /// </summary>
    public virtual void ExecuteSelectThisTicket() {
        // A fresh command is built on each call, with Sender set to this entry's own view model,
        // so a handler of SelectThisTicket receives the specific entry that raised it.
        this.MoneyInUse.SelectThisTicket.OnNext(new SelectThisTicketCommand{Sender = MoneyInUse});
    }
}
