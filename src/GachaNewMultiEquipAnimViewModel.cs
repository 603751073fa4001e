/*
 * Holds the state for revealing several equipment items at once: an observable collection of
 * EquipViewModel items and three parameterless signals for initializing the reveal and for the
 * load and show steps finishing. Bind must run before use, because it creates the collection and
 * the signals; each Execute method then pushes a new command object through its signal.
 * FillCommands and FillProperties register these with uFrame under string names. The subclass adds
 * plain integer fields for limits and counting.
 */
using System.Collections.Generic;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GachaNewMultiEquipAnimViewModelBase : ViewModel {
    
    private ModelCollection<EquipViewModel> _Equips;
    
    private Signal<InitializeNewMultiEquipCommand> _InitializeNewMultiEquip;
    
    private Signal<ShowNewMultiEquipDoneCommand> _ShowNewMultiEquipDone;
    
    private Signal<LoadNewMultiEquipDoneCommand> _LoadNewMultiEquipDone;
    public GachaNewMultiEquipAnimViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Replacing Equips swaps out the whole ModelCollection, so anything bound to the previous
    /// collection keeps the old instance.
    /// </summary>
    public virtual ModelCollection<EquipViewModel> Equips {
        get {
            return _Equips;
        }
        set {
            _Equips = value;
        }
    }
    
    public virtual Signal<InitializeNewMultiEquipCommand> InitializeNewMultiEquip {
        get {
            return _InitializeNewMultiEquip;
        }
        set {
            _InitializeNewMultiEquip = value;
        }
    }
    
    public virtual Signal<ShowNewMultiEquipDoneCommand> ShowNewMultiEquipDone {
        get {
            return _ShowNewMultiEquipDone;
        }
        set {
            _ShowNewMultiEquipDone = value;
        }
    }
    
    public virtual Signal<LoadNewMultiEquipDoneCommand> LoadNewMultiEquipDone {
        get {
            return _LoadNewMultiEquipDone;
        }
        set {
            _LoadNewMultiEquipDone = value;
        }
    }
    
    /// <summary>
    /// _Equips is created after the signals and named "Equips". Until this runs, Equips is null and
    /// any Execute call fails on a null signal.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.InitializeNewMultiEquip = new Signal<InitializeNewMultiEquipCommand>(this);
        this.ShowNewMultiEquipDone = new Signal<ShowNewMultiEquipDoneCommand>(this);
        this.LoadNewMultiEquipDone = new Signal<LoadNewMultiEquipDoneCommand>(this);
        _Equips = new ModelCollection<EquipViewModel>(this, "Equips");
    }
    
    /// <summary>
    /// Each call creates a fresh command and sends it to every current subscriber. Nothing is sent
    /// if no one has subscribed yet.
    /// </summary>
    public virtual void ExecuteInitializeNewMultiEquip() {
        this.InitializeNewMultiEquip.OnNext(new InitializeNewMultiEquipCommand());
    }
    
    public virtual void ExecuteShowNewMultiEquipDone() {
        this.ShowNewMultiEquipDone.OnNext(new ShowNewMultiEquipDoneCommand());
    }
    
    public virtual void ExecuteLoadNewMultiEquipDone() {
        this.LoadNewMultiEquipDone.OnNext(new LoadNewMultiEquipDoneCommand());
    }
    
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("InitializeNewMultiEquip", this.InitializeNewMultiEquip) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("ShowNewMultiEquipDone", this.ShowNewMultiEquipDone) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadNewMultiEquipDone", this.LoadNewMultiEquipDone) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Sets the first two flags, the same pair used for HeroeAnimations in the multi-hero view
    /// model, since both are collections of view models.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_Equips, true, true, false, false));
    }
}

public class GachaNewMultiEquipAnimViewModel : GachaNewMultiEquipAnimViewModelBase {
    
    /// <summary>
    /// MaxRow1 and MaxEquip start at 5 and 11, and nothing shown here reads them. As plain fields
    /// they are not observable.
    /// </summary>
    public int MaxRow1 = 5;
    
    public int MaxEquip = 11;
    
    /// <summary>
    /// NumberEquipAdded and LoadingEquipNum start at 0 and change only where other code assigns
    /// them.
    /// </summary>
    public int NumberEquipAdded;
    
    public int LoadingEquipNum;
    public GachaNewMultiEquipAnimViewModel(string id) : 
            base(id) {
    }
}
