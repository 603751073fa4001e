/*
 * Backs a popup showing a currency type and a number along with a message, a title and yes/no
 * captions. The inspector defaults are copied into a PopupRequestMoneyViewModel, and Bind then
 * links the model to the screen. Only Title and Message are written to UI Text components.
 * TextYes, TextNo, Number and Currency reach empty virtual hooks, so a subclass must override them
 * for the captions, amount or currency to appear anywhere. Bind needs the model already attached,
 * because each binding reads its reactive property through the typed accessor.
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
public partial class @PopupRequestMoneyViewBase : ViewBase {

    /// <summary>
    /// The View Model properties for PopupRequestMoney
    /// </summary>
    /// <param name="Message">
    /// </param>
    /// <param name="TextNo">
    /// </param>
    /// <param name="Currency">
    /// </param>
    /// <param name="Number">
    /// </param>
    /// <param name="Title">
    /// </param>
    /// <param name="TextYes">
    /// </param>
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_Message ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_TextNo ;
    /// <summary>
    /// Serialized default for the currency, copied to the model's Currency property in
    /// InitializeViewModel and later delivered to CurrencyChanged.
    /// </summary>
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public @CurrencyType @_Currency ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public int @_Number ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_Title ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_TextYes ;
    [SerializeField, UFGroup("TextYes"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TextYesonlyWhenChanged")]
    protected bool @_TextYesOnlyWhenChanged ;
    [SerializeField, UFGroup("TextNo"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TextNoonlyWhenChanged")]
    protected bool @_TextNoOnlyWhenChanged ;
    [SerializeField, UFGroup("Message"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Messageinput")]
    protected UnityEngine.UI.Text @_MessageInput ;
    /// <summary>
    /// Handed unchanged to BindProperty as its last argument, and only read when _BindNumber is
    /// true.
    /// </summary>
    [SerializeField, UFGroup("Number"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_NumberonlyWhenChanged")]
    protected bool @_NumberOnlyWhenChanged ;
    [SerializeField, UFGroup("Title"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Titleinput")]
    protected UnityEngine.UI.Text @_TitleInput ;
    [SerializeField, UFGroup("Currency"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrencyonlyWhenChanged")]
    protected bool @_CurrencyOnlyWhenChanged ;
    /// <summary>
    /// All six _Bind flags default to true; a false flag skips its block in Bind, so neither the
    /// label nor the hook for that property is wired.
    /// </summary>
    [UFToggleGroup("TextYes"), HideInInspector]
    public bool @_BindTextYes = true ;
    [UFToggleGroup("TextNo"), HideInInspector]
    public bool @_BindTextNo = true ;
    [UFToggleGroup("Message"), HideInInspector]
    public bool @_BindMessage = true ;
    [UFToggleGroup("Number"), HideInInspector]
    public bool @_BindNumber = true ;
    [UFToggleGroup("Title"), HideInInspector]
    public bool @_BindTitle = true ;
    [UFToggleGroup("Currency"), HideInInspector]
    public bool @_BindCurrency = true ;
    #region Properties
    public override string DefaultIdentifier {
        get  {
            return base.DefaultIdentifier;
        }
    }
    public override Type ViewModelType {
        get  {
            return typeof (PopupRequestMoneyViewModel);
        }
    }
    /// <summary>
    /// Casts ViewModelObject. It is null before a model is attached and throws InvalidCastException
    /// for a model of another type.
    /// </summary>
    public PopupRequestMoneyViewModel PopupRequestMoney {
        get  {
            return ((PopupRequestMoneyViewModel)(ViewModelObject));
        }
    }
    #endregion
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // The values are assigned after the base call, so they override anything base
        // initialization set. An unset Number writes 0, and an unset Currency writes the enum's
        // zero value.
        var castedViewModel = ((PopupRequestMoneyViewModel)(model));
        castedViewModel.Message = this._Message;
        castedViewModel.TextNo = this._TextNo;
        castedViewModel.Currency = this._Currency;
        castedViewModel.Number = this._Number;
        castedViewModel.Title = this._Title;
        castedViewModel.TextYes = this._TextYes;
    }
    public override void Bind() {
        base.Bind();
        if (_BindTextYes) {
            // The captions have no label binding in this view, so TextYesChanged and TextNoChanged
            // are their only outlet.
            ViewBindings.BindProperty<string>(this ,PopupRequestMoney.TextYesProperty ,TextYesChanged ,_TextYesOnlyWhenChanged );
        }
        if (_BindTextNo) {
            ViewBindings.BindProperty<string>(this ,PopupRequestMoney.TextNoProperty ,TextNoChanged ,_TextNoOnlyWhenChanged );
        }
        if (_BindMessage) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_MessageInput ,PopupRequestMoney.MessageProperty );
        }
        if (_BindNumber) {
            // Number arrives as a raw int; formatting it for display is left to an override of
            // NumberChanged.
            ViewBindings.BindProperty<int>(this ,PopupRequestMoney.NumberProperty ,NumberChanged ,_NumberOnlyWhenChanged );
        }
        if (_BindTitle) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_TitleInput ,PopupRequestMoney.TitleProperty );
        }
        if (_BindCurrency) {
            // The currency reaches only CurrencyChanged, so pairing it with Number on screen is up
            // to a subclass.
            ViewBindings.BindProperty<CurrencyType>(this ,PopupRequestMoney.CurrencyProperty ,CurrencyChanged ,_CurrencyOnlyWhenChanged );
        }
    }
    /// <summary>
    /// Called when TextYesChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void TextYesChanged(string @arg1) {
    }
    /// <summary>
    /// Called when TextNoChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void TextNoChanged(string @arg1) {
    }
    /// <summary>
    /// Called when NumberChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void NumberChanged(int @arg1) {
    }
    /// <summary>
    /// Called when CurrencyChanged
    /// </summary>
    /// <param name="arg1">
    /// </param>
    public virtual void CurrencyChanged(@CurrencyType @arg1) {
    }
}
