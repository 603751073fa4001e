/*
 * Base view for an upgrade-success popup bound to UpgradeSuccessViewModel. On initialization, the
 * serialized title and content strings are copied into the model. Bind then wires Text fields and
 * change callbacks to those properties and routes the confirm and hide commands to overridable
 * handlers. The Execute methods send those commands with the model as sender. Each binding is
 * turned on or off by its own _Bind flag.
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

public class UpgradeSuccessViewBase : ViewBase {
 /// <summary>
 /// Overridable hooks, empty here, for reacting to property changes and executed commands.
 /// </summary>
 public virtual void ContentChanged(string arg1){ }
 public virtual void ConfirmUpgradeSuccessExecuted(ConfirmUpgradeSuccessCommand command){ }
 public virtual void HidePopUpExecuted(HidePopUpCommand command){ }
 public virtual void TitleChanged(string arg1){ }
 public virtual void ExecuteConfirmUpgradeSuccess() {
  #pragma warning disable
  // Pushes the command into the model's command stream with the model as sender; this needs a
  // bound model, since UpgradeSuccess comes from ViewModelObject.
  UpgradeSuccess.ConfirmUpgradeSuccess.OnNext(new ConfirmUpgradeSuccessCommand() {
    Sender = UpgradeSuccess,});
  #pragma warning restore 
 }
 public virtual void ExecuteHidePopUp() {
  #pragma warning disable
  UpgradeSuccess.HidePopUp.OnNext(new HidePopUpCommand() {
    Sender = UpgradeSuccess,});
  #pragma warning restore 
 }

 public UpgradeSuccessViewModel UpgradeSuccess {
  get {
   // Direct cast: a model of another type throws InvalidCastException, and no bound model gives
   // null.
   return (UpgradeSuccessViewModel)ViewModelObject;
  }
 }

 protected override void InitializeViewModel(ViewModel model) {
  base.InitializeViewModel(model);
  var tviewModel = (UpgradeSuccessViewModel)model;
  // Overwrites the model's values with the serialized fields, so _Title and _Content are the
  // starting texts.
  tviewModel.Title = _Title;
  tviewModel.Content = _Content;
 }

 [SerializeField, HideInInspector, UFGroup("View Model Properties")]
 public string _Title;
 [SerializeField, HideInInspector, UFGroup("View Model Properties")]
 public string _Content;
 /// <summary>
 /// If enabled, will update ViewModelObject.Titleby when user types 
 /// </summary>
 /// <remarks>
 /// Link to the Unity documentation for UI.Text http://docs.unity3d.com/ScriptReference/UI.Text.html
 /// </remarks>
 [SerializeField, HideInInspector, FormerlySerializedAs("_Titleinput"), UFGroup("Title")]
 protected Text _TitleInput;
 /// <summary>
 /// If enabled, will update ViewModelObject.Contentby when user types 
 /// </summary>
 /// <remarks>
 /// Link to the Unity documentation for UI.Text http://docs.unity3d.com/ScriptReference/UI.Text.html
 /// </remarks>
 [SerializeField, HideInInspector, FormerlySerializedAs("_Contentinput"), UFGroup("Content")]
 protected Text _ContentInput;
 /// <summary>
 /// If enabled, will update ViewModelObject.Contentby only when the value of input changes 
 /// </summary>
 [SerializeField, HideInInspector, FormerlySerializedAs("_ContentonlyWhenChanged"), UFGroup("Content")]
 protected bool _ContentOnlyWhenChanged;
 /// <summary>
 /// If enabled, will update ViewModelObject.Titleby only when the value of input changes 
 /// </summary>
 [SerializeField, HideInInspector, FormerlySerializedAs("_TitleonlyWhenChanged"), UFGroup("Title")]
 protected bool _TitleOnlyWhenChanged;
 [HideInInspector, UFToggleGroup("Title")]
 public bool _BindTitle = true;
 [HideInInspector, UFToggleGroup("Content")]
 public bool _BindContent = true;
 [HideInInspector, UFToggleGroup("ConfirmUpgradeSuccess")]
 public bool _BindConfirmUpgradeSuccess = true;
 [HideInInspector, UFToggleGroup("HidePopUp")]
 public bool _BindHidePopUp = true;
 public override string DefaultIdentifier {
  get {
   return base.DefaultIdentifier;
  }
 }

 public override System.Type ViewModelType {
  get {
   return  typeof(UpgradeSuccessViewModel);
  }
 }

 public override void Bind() {
  base.Bind();
  if (_BindTitle) {
    // Text bindings come before the change callbacks, and each pair shares one _Bind flag, so
    // turning off _BindTitle drops both the text binding and TitleChanged.
    this.BindTextToProperty(_TitleInput, UpgradeSuccess.TitleProperty);
  }
  if (_BindContent) {
    this.BindTextToProperty(_ContentInput, UpgradeSuccess.ContentProperty);
  }
  if (_BindContent) {
    this.BindProperty(UpgradeSuccess.ContentProperty, ContentChanged, _ContentOnlyWhenChanged);
  }
  if (_BindConfirmUpgradeSuccess) {
    this.BindCommandExecuted(UpgradeSuccess.ConfirmUpgradeSuccess, ConfirmUpgradeSuccessExecuted);
  }
  if (_BindHidePopUp) {
    this.BindCommandExecuted(UpgradeSuccess.HidePopUp, HidePopUpExecuted);
  }
  if (_BindTitle) {
    this.BindProperty(UpgradeSuccess.TitleProperty, TitleChanged, _TitleOnlyWhenChanged);
  }
 
 }
}
