/*
 * Base view for a GameItemListViewModel that holds no model data of its own and only reacts to and
 * raises two commands. When its inspector toggle is on, Bind subscribes SetListExecuted to the
 * model's SetList signal and LoadItemMenuExecuted to its LoadItemMenu signal. The two Execute
 * methods push a new command, with the model as Sender, onto the same signals that Bind subscribes
 * to.
 */
using System;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
#region Framework

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;

#endregion


public class GameItemListViewBase : ViewBase {
    
    [UFToggleGroup("SetList")]
    [HideInInspector()]
    public bool _BindSetList = true;
    
    [UFToggleGroup("LoadItemMenu")]
    [HideInInspector()]
    public bool _BindLoadItemMenu = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(GameItemListViewModel);
        }
    }
    
    public GameItemListViewModel GameItemList {
        get {
            return ((GameItemListViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindSetList) { ViewBindings.BindCommandExecuted<SetListCommand>(this, GameItemList.SetList, SetListExecuted); }
        if (_BindLoadItemMenu) { ViewBindings.BindCommandExecuted<LoadItemMenuCommand>(this, GameItemList.LoadItemMenu, LoadItemMenuExecuted); }
    }
    
    public virtual void SetListExecuted(SetListCommand command) {
    }
    
    public virtual void LoadItemMenuExecuted(LoadItemMenuCommand command) {
    }
    
    public virtual void ExecuteLoadItemMenu() {
        // The cast yields null when no model is bound, and the LoadItemMenu access then throws
        // NullReferenceException, so a model must be set before this is called.
        GameItemList.LoadItemMenu.OnNext(new LoadItemMenuCommand(){ Sender = GameItemList });
    }
    
    public virtual void ExecuteSetList() {
        GameItemList.SetList.OnNext(new SetListCommand(){ Sender = GameItemList });
    }
}
