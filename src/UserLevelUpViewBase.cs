/*
 * Base view for a user level-up popup bound to UserLevelUpViewModel. Initialization copies the
 * serialized _TextTitle into the model. When their _Bind flags are set, Bind hooks the close
 * command and TextTitle changes to empty overridable handlers. ExecuteCloseUserLevelUp sends the
 * close command with the model as sender.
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

public class UserLevelUpViewBase : ViewBase {
 public virtual void CloseUserLevelUpExecuted(CloseUserLevelUpCommand command){ }
 public virtual void TextTitleChanged(string arg1){ }
 public virtual void ExecuteCloseUserLevelUp() {
  #pragma warning disable
  // Needs a bound model: UserLevelUp casts ViewModelObject, so without one the command stream
  // cannot be reached.
  UserLevelUp.CloseUserLevelUp.OnNext(new CloseUserLevelUpCommand() {
    Sender = UserLevelUp,});
  #pragma warning restore 
 }

 public UserLevelUpViewModel UserLevelUp {
  get {
   return (UserLevelUpViewModel)ViewModelObject;
  }
 }

 protected override void InitializeViewModel(ViewModel model) {
  base.InitializeViewModel(model);
  var tviewModel = (UserLevelUpViewModel)model;
  // Overwrites the model's title with the serialized value, so _TextTitle is the starting title.
  tviewModel.TextTitle = _TextTitle;
 }

 [SerializeField, HideInInspector, UFGroup("View Model Properties")]
 public string _TextTitle;
 /// <summary>
 /// If enabled, will update ViewModelObject.TextTitleby only when the value of input changes 
 /// </summary>
 [SerializeField, HideInInspector, FormerlySerializedAs("_TextTitleonlyWhenChanged"), UFGroup("TextTitle")]
 protected bool _TextTitleOnlyWhenChanged;
 [HideInInspector, UFToggleGroup("CloseUserLevelUp")]
 public bool _BindCloseUserLevelUp = true;
 [HideInInspector, UFToggleGroup("TextTitle")]
 public bool _BindTextTitle = true;
 public override string DefaultIdentifier {
  get {
   return base.DefaultIdentifier;
  }
 }

 public override System.Type ViewModelType {
  get {
   return  typeof(UserLevelUpViewModel);
  }
 }

 public override void Bind() {
  base.Bind();
  if (_BindCloseUserLevelUp) {
    // With a flag off, the matching handler is never called, even if a subclass overrides it.
    this.BindCommandExecuted(UserLevelUp.CloseUserLevelUp, CloseUserLevelUpExecuted);
  }
  if (_BindTextTitle) {
    this.BindProperty(UserLevelUp.TextTitleProperty, TextTitleChanged, _TextTitleOnlyWhenChanged);
  }
 
 }
}
