/*
 * Exposes seven parameterless command signals for an equipment menu, covering hero equipment,
 * list, level up, rank up, sell, expand and collection, and keeps no properties. Bind creates each
 * signal with the view model as owner. Each Execute method publishes a new, empty command on its
 * signal. FillCommands registers all seven by name with a void parameter type. The class never
 * subscribes to its own signals, so what each command does rests with its subscribers.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.IOC;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using UnityEngine.Events;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class EquipmentMenuViewModelBase : ViewModel {
    /// <summary>
    /// Signal fields are null until Bind. The matching Execute methods dereference them, so they
    /// require Bind to have run.
    /// </summary>
    private Signal<OpenHeroEquippedCommand> _OpenHeroEquipped;
    
    private Signal<OpenEquipListCommand> _OpenEquipList;
    
    private Signal<OpenEquipLevelUpCommand> _OpenEquipLevelUp;
    
    private Signal<OpenEquipRankUpCommand> _OpenEquipRankUp;
    
    private Signal<OpenEquipSellCommand> _OpenEquipSell;
    
    private Signal<OpenEquipExpandCommand> _OpenEquipExpand;
    
    private Signal<OpenEquipCollectionCommand> _OpenEquipCollection;
    
    public EquipmentMenuViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual Signal<OpenHeroEquippedCommand> OpenHeroEquipped {
        get {
            return _OpenHeroEquipped;
        }
        set {
            _OpenHeroEquipped = value;
        }
    }
    
    public virtual Signal<OpenEquipListCommand> OpenEquipList {
        get {
            return _OpenEquipList;
        }
        set {
            _OpenEquipList = value;
        }
    }
    
    public virtual Signal<OpenEquipLevelUpCommand> OpenEquipLevelUp {
        get {
            return _OpenEquipLevelUp;
        }
        set {
            _OpenEquipLevelUp = value;
        }
    }
    
    public virtual Signal<OpenEquipRankUpCommand> OpenEquipRankUp {
        get {
            return _OpenEquipRankUp;
        }
        set {
            _OpenEquipRankUp = value;
        }
    }
    
    public virtual Signal<OpenEquipSellCommand> OpenEquipSell {
        get {
            return _OpenEquipSell;
        }
        set {
            _OpenEquipSell = value;
        }
    }
    
    public virtual Signal<OpenEquipExpandCommand> OpenEquipExpand {
        get {
            return _OpenEquipExpand;
        }
        set {
            _OpenEquipExpand = value;
        }
    }
    
    public virtual Signal<OpenEquipCollectionCommand> OpenEquipCollection {
        get {
            return _OpenEquipCollection;
        }
        set {
            _OpenEquipCollection = value;
        }
    }
    
    /// <summary>
    /// base.Bind() runs first, then the signals are built in the same order in which FillCommands
    /// later lists them.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.OpenHeroEquipped = new Signal<OpenHeroEquippedCommand>(this);
        this.OpenEquipList = new Signal<OpenEquipListCommand>(this);
        this.OpenEquipLevelUp = new Signal<OpenEquipLevelUpCommand>(this);
        this.OpenEquipRankUp = new Signal<OpenEquipRankUpCommand>(this);
        this.OpenEquipSell = new Signal<OpenEquipSellCommand>(this);
        this.OpenEquipExpand = new Signal<OpenEquipExpandCommand>(this);
        this.OpenEquipCollection = new Signal<OpenEquipCollectionCommand>(this);
    }
    
    /// <summary>
    /// Every call makes a new command object, so two calls publish two distinct instances.
    /// </summary>
    public virtual void ExecuteOpenHeroEquipped() {
        this.OpenHeroEquipped.OnNext(new OpenHeroEquippedCommand());
    }
    
    public virtual void ExecuteOpenEquipList() {
        this.OpenEquipList.OnNext(new OpenEquipListCommand());
    }
    
    public virtual void ExecuteOpenEquipLevelUp() {
        this.OpenEquipLevelUp.OnNext(new OpenEquipLevelUpCommand());
    }
    
    public virtual void ExecuteOpenEquipRankUp() {
        this.OpenEquipRankUp.OnNext(new OpenEquipRankUpCommand());
    }
    public virtual void ExecuteOpenEquipSell() {
        this.OpenEquipSell.OnNext(new OpenEquipSellCommand());
    }
    
    public virtual void ExecuteOpenEquipExpand() {
        this.OpenEquipExpand.OnNext(new OpenEquipExpandCommand());
    }
    
    public virtual void ExecuteOpenEquipCollection() {
        this.OpenEquipCollection.OnNext(new OpenEquipCollectionCommand());
    }
    
    /// <summary>
    /// ParameterType typeof(void) marks each of these seven commands as taking no argument, unlike
    /// the popup's LoadDay, which is registered with long.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OpenHeroEquipped", OpenHeroEquipped) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenEquipList", OpenEquipList) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenEquipLevelUp", OpenEquipLevelUp) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenEquipRankUp", OpenEquipRankUp) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenEquipSell", OpenEquipSell) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenEquipExpand", OpenEquipExpand) {
                    ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OpenEquipCollection", OpenEquipCollection) {
                    ParameterType = typeof(void)});
    }
    
    /// <summary>
    /// Registers nothing beyond the base class, since this menu has no property fields.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
    }
}
// Code based ViewModel for EquipmentMenu
public class EquipmentMenuViewModel : EquipmentMenuViewModelBase {
    
    public EquipmentMenuViewModel(string id) : 
            base(id) {
    }
}
