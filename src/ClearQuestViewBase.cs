/*
 * Binds a quest-cleared view model. The inspector-set _QuestName seeds the model, and Bind routes
 * executions of the OnQuestPage and CloseClearQuest commands, plus changes of QuestName, to
 * overridable hooks. The two Execute methods publish those commands with the model as Sender.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;


public class ClearQuestViewBase : ViewBase {
    
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspector()]
    public string _QuestName;
    
    /// <summary>
    /// Passed to the QuestName binding as its only-when-changed option. Data saved under the
    /// lowercase onlyWhenChanged name still loads here.
    /// </summary>
    [global::UnityEngine.SerializeField()]
    [UFGroup("QuestName")]
    [global::UnityEngine.Serialization.FormerlySerializedAs("_QuestNameonlyWhenChanged")]
    [UnityEngine.HideInInspector()]
    protected bool _QuestNameOnlyWhenChanged;
    
    [UFToggleGroup("OnQuestPage")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnQuestPage = true;
    
    [UFToggleGroup("CloseClearQuest")]
    [UnityEngine.HideInInspector()]
    public bool _BindCloseClearQuest = true;
    
    [UFToggleGroup("QuestName")]
    [UnityEngine.HideInInspector()]
    public bool _BindQuestName = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(ClearQuestViewModel);
        }
    }
    
    public ClearQuestViewModel ClearQuest {
        get {
            return ((ClearQuestViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        ClearQuestViewModel ViewModel = ((ClearQuestViewModel)(model));
        // Copied as is, with no check on null or empty.
        ViewModel.QuestName = this._QuestName;
    }
    
    public override void Bind() {
        base.Bind();
        // Each binding needs the view model already set, since ClearQuest is dereferenced without
        // a null check. Bindings are added in the order OnQuestPage, CloseClearQuest, QuestName.
        if ((this._BindOnQuestPage == true)) {
            ViewBindings.BindCommandExecuted(this, this.ClearQuest.OnQuestPage, this.OnQuestPageExecuted);
        }
        if ((this._BindCloseClearQuest == true)) {
            ViewBindings.BindCommandExecuted(this, this.ClearQuest.CloseClearQuest, this.CloseClearQuestExecuted);
        }
        if ((this._BindQuestName == true)) {
            ViewBindings.BindProperty(this, this.ClearQuest.QuestNameProperty, this.QuestNameChanged, this._QuestNameOnlyWhenChanged);
        }
    }
    
    public virtual void OnQuestPageExecuted(OnQuestPageCommand command) {
    }
    
    public virtual void CloseClearQuestExecuted(CloseClearQuestCommand command) {
    }
    
    /// <summary>
    /// Empty hook receiving the new QuestName; override it to show the name.
    /// </summary>
    public virtual void QuestNameChanged(string arg1) {
    }
    
    public virtual void ExecuteCloseClearQuest() {
        this.ClearQuest.CloseClearQuest.OnNext(new CloseClearQuestCommand(){
            Sender = this.ClearQuest,
        });
    }
    
    public virtual void ExecuteOnQuestPage() {
        this.ClearQuest.OnQuestPage.OnNext(new OnQuestPageCommand(){
            Sender = this.ClearQuest,
        });
    }
}
