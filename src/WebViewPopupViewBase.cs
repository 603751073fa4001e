/*
 * Base view for a web-view popup bound to WebViewPopupViewModel. Initialization copies the
 * serialized _Page into the model. When their _Bind flags are set, Bind hooks the close command
 * and Page changes to empty overridable handlers. ExecuteClose sends the close command with the
 * model as sender.
 */
using System;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.Events;

public class WebViewPopupViewBase : ViewBase {
 public virtual void CloseExecuted(CloseCommand command){ }
 public virtual void PageChanged(MasterPage arg1){ }
 public virtual void ExecuteClose() {
  #pragma warning disable
  WebViewPopup.Close.OnNext(new CloseCommand() {
    Sender = WebViewPopup,});
  #pragma warning restore 
 }

 public WebViewPopupViewModel WebViewPopup {
  get {
   // Direct cast: a model of another type throws InvalidCastException, and with no bound model
   // this returns null, which ExecuteClose cannot use.
   return (WebViewPopupViewModel)ViewModelObject;
  }
 }

 protected override void InitializeViewModel(ViewModel model) {
  base.InitializeViewModel(model);
  var tviewModel = (WebViewPopupViewModel)model;
  // Overwrites the model's page with the serialized value, so _Page is the starting page.
  tviewModel.Page = _Page;
 }

 [UFGroup("View Model Properties"), SerializeField, HideInInspector]
 public MasterPage _Page;
 /// <summary>
 /// If enabled, will update ViewModelObject.Pageby only when the value of input changes 
 /// </summary>
 [SerializeField, HideInInspector, FormerlySerializedAs("_PageonlyWhenChanged"), UFGroup("Page")]
 protected bool _PageOnlyWhenChanged;
 [HideInInspector, UFToggleGroup("Close")]
 public bool _BindClose = true;
 [HideInInspector, UFToggleGroup("Page")]
 public bool _BindPage = true;
 public override string DefaultIdentifier {
  get {
   return base.DefaultIdentifier;
  }
 }

 public override System.Type ViewModelType {
  get {
   return  typeof(WebViewPopupViewModel);
  }
 }

 public override void Bind() {
  base.Bind();
  if (_BindClose) {
    this.BindCommandExecuted(WebViewPopup.Close, CloseExecuted);
  }
  if (_BindPage) {
    this.BindProperty(WebViewPopup.PageProperty, PageChanged, _PageOnlyWhenChanged);
  }
 
 }
}
