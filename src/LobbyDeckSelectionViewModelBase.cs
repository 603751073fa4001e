/*
 * Declares a view model that holds an observable PanelDecks collection and a LoadDeckSelection
 * command signal. Bind creates both. Until Bind or a setter assigns them, both fields are null, so
 * ExecuteLoadDeckSelection would throw. ExecuteLoadDeckSelection publishes a new command through
 * the signal. FillCommands and FillProperties add both members to the base lists under their
 * names.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class LobbyDeckSelectionViewModelBase : ViewModel {
    
    private ModelCollection<PlayerMultiPanelDeckViewModel> _PanelDecks;
    private Signal<LoadDeckSelectionCommand> _LoadDeckSelection;
    
    public LobbyDeckSelectionViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual ModelCollection<PlayerMultiPanelDeckViewModel> PanelDecks {
        get {
            return this._PanelDecks;
        }
        set {
            this._PanelDecks = value;
        }
    }
    
    public virtual Signal<LoadDeckSelectionCommand> LoadDeckSelection {
        get {
            return this._LoadDeckSelection;
        }
        set {
            this._LoadDeckSelection = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.LoadDeckSelection = new Signal<LoadDeckSelectionCommand>(this);
        // This assigns the backing field directly, so an overriding PanelDecks setter is not run
        // here. The signal above, in contrast, goes through its virtual setter.
        this._PanelDecks = new ModelCollection<PlayerMultiPanelDeckViewModel>(this, "PanelDecks");
    }
    
    public virtual void ExecuteLoadDeckSelection() {
        this.LoadDeckSelection.OnNext(new LoadDeckSelectionCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadDeckSelection", this.LoadDeckSelection) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_PanelDecks, true, true, false, false));
    }
}
