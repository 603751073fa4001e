/*
 * A deck panel view model with a reactive Name, a reactive FormationType typed
 * BattleMultiDeckType, an observable HeroIcons collection and a LoadPanelDeckData signal. Bind
 * creates all four. The Name and FormationType wrappers read and write the P<T> Value, so they
 * throw if called before Bind. ExecuteLoadPanelDeckData publishes a command with no argument to
 * the signal.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class PlayerMultiPanelDeckViewModelBase : ViewModel {
    
    private P<string> _NameProperty;
    private P<BattleMultiDeckType> _FormationTypeProperty;
    private ModelCollection<HeroIconViewModel> _HeroIcons;
    private Signal<LoadPanelDeckDataCommand> _LoadPanelDeckData;
    
    public PlayerMultiPanelDeckViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<string> NameProperty {
        get {
            return this._NameProperty;
        }
        set {
            this._NameProperty = value;
        }
    }
    
    public virtual P<BattleMultiDeckType> FormationTypeProperty {
        get {
            return this._FormationTypeProperty;
        }
        set {
            this._FormationTypeProperty = value;
        }
    }
    
    public virtual string Name {
        get {
            return this.NameProperty.Value;
        }
        set {
            this.NameProperty.Value = value;
        }
    }
    
    public virtual BattleMultiDeckType FormationType {
        get {
            return this.FormationTypeProperty.Value;
        }
        set {
            this.FormationTypeProperty.Value = value;
        }
    }
    
    public virtual ModelCollection<HeroIconViewModel> HeroIcons {
        get {
            return this._HeroIcons;
        }
        set {
            this._HeroIcons = value;
        }
    }
    
    public virtual Signal<LoadPanelDeckDataCommand> LoadPanelDeckData {
        get {
            return this._LoadPanelDeckData;
        }
        set {
            this._LoadPanelDeckData = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        this.LoadPanelDeckData = new Signal<LoadPanelDeckDataCommand>(this);
        this._NameProperty = new P<string>(this, "Name");
        // The string given to each P and to the collection repeats its wrapper property's name, as
        // in the other Bind methods.
        this._FormationTypeProperty = new P<BattleMultiDeckType>(this, "FormationType");
        this._HeroIcons = new ModelCollection<HeroIconViewModel>(this, "HeroIcons");
    }
    
    /// <summary>
    /// A fresh LoadPanelDeckDataCommand is created on each call; nothing is reused between calls.
    /// </summary>
    public virtual void ExecuteLoadPanelDeckData() {
        this.LoadPanelDeckData.OnNext(new LoadPanelDeckDataCommand());
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadPanelDeckData", this.LoadPanelDeckData) {
                    ParameterType = typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        // This is the only entry in these view models with the third flag set. It is also the only
        // P whose value type is not string, bool, int or long.
        list.Add(new ViewModelPropertyInfo(_FormationTypeProperty, false, false, true, false));
        // HeroIcons uses the same HeroIconViewModel item type as the Heroes collection in
        // PlayerMultiDetailViewModelBase.
        list.Add(new ViewModelPropertyInfo(_HeroIcons, true, true, false, false));
    }
}
