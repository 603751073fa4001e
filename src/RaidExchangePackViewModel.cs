/*
 * Represents one exchange pack: a MasterRaidExchange record plus an equipment view model, with two
 * no-argument commands. Bind creates the signals and property wrappers, and everything else reads
 * through them, so Bind must come first. The Execute methods build a fresh command and push it
 * through the matching signal, and FillCommands and FillProperties report those same objects to
 * the framework.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.IOC;

public class RaidExchangePackViewModelBase : ViewModel {
    /// <summary>
    /// All four fields stay null until Bind.
    /// </summary>
    private P<MasterRaidExchange> _PackProperty;
    private P<MasterEquipViewModel> _EquipProperty;
    private Signal<ReloadRaidExchangePackCommand> _ReloadRaidExchangePack;
    private Signal<ExchangeThisPackCommand> _ExchangeThisPack;
    
    public RaidExchangePackViewModelBase(string id) : base(id) {
    }
    
    public virtual P<MasterRaidExchange> PackProperty {
        get { return _PackProperty; }
        set { _PackProperty = value; }
    }
    
    public virtual P<MasterEquipViewModel> EquipProperty {
        get { return _EquipProperty; }
        set { _EquipProperty = value; }
    }

    public virtual MasterRaidExchange Pack {
        // Throws NullReferenceException before Bind, since PackProperty is still null.
        get { return PackProperty.Value; }
        set { PackProperty.Value = value; } 
    }

    public virtual MasterEquipViewModel Equip {
        get { return EquipProperty.Value; }
        set { EquipProperty.Value = value; } 
    }
    
    public virtual Signal<ReloadRaidExchangePackCommand> ReloadRaidExchangePack {
        get { return _ReloadRaidExchangePack; }
        set { _ReloadRaidExchangePack = value; }
    }
    
    public virtual Signal<ExchangeThisPackCommand> ExchangeThisPack {
        get { return _ExchangeThisPack; }
        set { _ExchangeThisPack = value; }
    }

    /// <summary>
    /// Signals are assigned through the virtual setters while properties go straight to the fields;
    /// either way they exist only after this call.
    /// </summary>
    public override void Bind() {
        base.Bind();
        ReloadRaidExchangePack = new Signal<ReloadRaidExchangePackCommand>(this);
        ExchangeThisPack = new Signal<ExchangeThisPackCommand>(this);
        _PackProperty = new P<MasterRaidExchange>(this,"Pack");
        _EquipProperty = new P<MasterEquipViewModel>(this,"Equip");
    }

     /// <summary>
     /// Each call publishes a new empty command via OnNext to whatever subscribed to the signal.
     /// </summary>
     public virtual void ExecuteReloadRaidExchangePack(){
            ReloadRaidExchangePack.OnNext(new ReloadRaidExchangePackCommand() {
            });
        }
        public virtual void ExecuteExchangeThisPack(){
            ExchangeThisPack.OnNext(new ExchangeThisPackCommand() {
            });
        }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        
        // typeof(void) marks these commands as taking no argument, unlike ExchangeRaidPack in
        // RaidExchangeViewModel.
        list.Add(new ViewModelCommandInfo("ReloadRaidExchangePack", ReloadRaidExchangePack){ParameterType =  typeof(void)});
        list.Add(new ViewModelCommandInfo("ExchangeThisPack", ExchangeThisPack){ParameterType =  typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        
        list.Add(new ViewModelPropertyInfo(_PackProperty, false, false, false, false));
        // The first flag is true only for Equip, which holds a view model; Pack holds a plain
        // MasterRaidExchange.
        list.Add(new ViewModelPropertyInfo(_EquipProperty, true, false, false, false));
    }
}

public class RaidExchangePackViewModel : RaidExchangePackViewModelBase {
    public RaidExchangePackViewModel(string id) : base(id) {
    }
}
