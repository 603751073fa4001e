/*
 * Holds a generic popup's inspector defaults for title, message and two button captions, and
 * copies them into a PopupCommonViewModel when the model is initialized. Bind then attaches the
 * model. Title and Message are pushed straight into UI Text components. TextYes and TextNo have no
 * label field here and only reach the TextYesChanged and TextNoChanged hooks, which stay empty
 * until a subclass overrides them to apply the captions.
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
public partial class @PopupCommonViewBase : ViewBase {

    /// <summary>
    /// The View Model properties for PopupCommon
    /// </summary>
    /// <param name="Title">
    /// </param>
    /// <param name="Message">
    /// </param>
    /// <param name="TextYes">
    /// </param>
    /// <param name="TextNo">
    /// </param>
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_Title ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_Message ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_TextYes ;
    [SerializeField, UFGroup("View Model Properties"), HideInInspector]
    public string @_TextNo ;
    /// <summary>
    /// Text kept in step with Message by BindTextToProperty while _BindMessage is true.
    /// </summary>
    [SerializeField, UFGroup("Message"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Messageinput")]
    protected UnityEngine.UI.Text @_MessageInput ;
    [SerializeField, UFGroup("Title"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_Titleinput")]
    protected UnityEngine.UI.Text @_TitleInput ;
    /// <summary>
    /// Passed to BindProperty together with TextNoChanged. It only affects the callback path, since
    /// TextNo has no label binding in this view.
    /// </summary>
    [SerializeField, UFGroup("TextNo"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TextNoonlyWhenChanged")]
    protected bool @_TextNoOnlyWhenChanged ;
    [SerializeField, UFGroup("TextYes"), HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_TextYesonlyWhenChanged")]
    protected bool @_TextYesOnlyWhenChanged ;
    /// <summary>
    /// Defaults to true; when false, Bind skips the Message binding and the label is left as it is.
    /// </summary>
    [UFToggleGroup("Message"), HideInInspector]
    public bool @_BindMessage = true ;
    [UFToggleGroup("Title"), HideInInspector]
    public bool @_BindTitle = true ;
    [UFToggleGroup("TextNo"), HideInInspector]
    public bool @_BindTextNo = true ;
    [UFToggleGroup("TextYes"), HideInInspector]
    public bool @_BindTextYes = true ;
    #region Properties
    public override string DefaultIdentifier {
        get  {
            return base.DefaultIdentifier;
        }
    }
    /// <summary>
    /// Must match the cast in the PopupCommon accessor, which throws InvalidCastException for any
    /// other model type and returns null when no model is attached.
    /// </summary>
    public override Type ViewModelType {
        get  {
            return typeof (PopupCommonViewModel);
        }
    }
    public PopupCommonViewModel PopupCommon {
        get  {
            return ((PopupCommonViewModel)(ViewModelObject));
        }
    }
    #endregion
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        // All four strings are assigned unconditionally, so an inspector field left blank writes
        // whatever Unity serialized for it instead of leaving the model's value untouched.
        var castedViewModel = ((PopupCommonViewModel)(model));
        castedViewModel.Title = this._Title;
        castedViewModel.Message = this._Message;
        castedViewModel.TextYes = this._TextYes;
        castedViewModel.TextNo = this._TextNo;
    }
    public override void Bind() {
        // Every binding below reads through PopupCommon, so the model has to be attached before
        // Bind runs.
        base.Bind();
        if (_BindMessage) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_MessageInput ,PopupCommon.MessageProperty );
        }
        if (_BindTitle) {
            uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this ,_TitleInput ,PopupCommon.TitleProperty );
        }
        if (_BindTextNo) {
            // Button captions are not written to any Text here, so a subclass must override
            // TextNoChanged and TextYesChanged to show them.
            ViewBindings.BindProperty<string>(this ,PopupCommon.TextNoProperty ,TextNoChanged ,_TextNoOnlyWhenChanged );
        }
        if (_BindTextYes) {
            ViewBindings.BindProperty<string>(this ,PopupCommon.TextYesProperty ,TextYesChanged ,_TextYesOnlyWhenChanged );
        }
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
