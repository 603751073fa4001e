/*
 * Generated base view model for the clear-quest screen: an observable string QuestName and two
 * parameterless command signals, CloseClearQuest and OnQuestPage. Bind creates the signals and the
 * property wrapper after the framework's own Bind. The QuestName accessor and both Execute methods
 * dereference these, so they need Bind first. FillCommands and FillProperties expose the two
 * commands and the one property to the framework by name.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;



public class ClearQuestViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    private uFrame.MVVM.ViewModels.P<string> _QuestNameProperty;
    
    private uFrame.MVVM.ViewModels.Signal<CloseClearQuestCommand> _CloseClearQuest;
    
    private uFrame.MVVM.ViewModels.Signal<OnQuestPageCommand> _OnQuestPage;
    
    public ClearQuestViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> QuestNameProperty {
        get {
            return _QuestNameProperty;
        }
        set {
            _QuestNameProperty = value;
        }
    }
    
    /// <summary>
    /// Gets and sets through the wrapper's Value; before Bind the wrapper is null and this throws.
    /// </summary>
    public virtual string QuestName {
        get {
            return QuestNameProperty.Value;
        }
        set {
            QuestNameProperty.Value = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<CloseClearQuestCommand> CloseClearQuest {
        get {
            return _CloseClearQuest;
        }
        set {
            _CloseClearQuest = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.Signal<OnQuestPageCommand> OnQuestPage {
        get {
            return _OnQuestPage;
        }
        set {
            _OnQuestPage = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        CloseClearQuest = new uFrame.MVVM.ViewModels.Signal<CloseClearQuestCommand>(this);
        OnQuestPage = new uFrame.MVVM.ViewModels.Signal<OnQuestPageCommand>(this);
        // The string name matches the QuestName accessor.
        _QuestNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "QuestName");
    }
    
    /// <summary>
    /// Sends a new CloseClearQuestCommand through the signal on every call.
    /// </summary>
    public virtual void ExecuteCloseClearQuest() {
        this.CloseClearQuest.OnNext(new CloseClearQuestCommand());
    }
    
    public virtual void ExecuteOnQuestPage() {
        this.OnQuestPage.OnNext(new OnQuestPageCommand());
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("CloseClearQuest", CloseClearQuest) { ParameterType = typeof (void) });
        list.Add(new ViewModelCommandInfo("OnQuestPage", OnQuestPage) { ParameterType = typeof (void) });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Only QuestName is registered here; the commands are registered in FillCommands.
        list.Add(new ViewModelPropertyInfo(_QuestNameProperty, false, false, false, false));
    }
}
