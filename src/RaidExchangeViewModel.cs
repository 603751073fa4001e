/*
 * Backs the raid exchange screen with two observable collections, misc items and exchange packs,
 * and three commands. Bind builds every collection and signal, so callers must bind before
 * touching them. ExecuteExchangeRaidPack forwards the chosen pack view model inside the command,
 * while the other two commands carry nothing. The concrete subclass adds plain fields, a flag, a
 * disposable handle and a set of ids, that sit outside the framework's property and command lists.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.IOC;

public class RaidExchangeViewModelBase : ViewModel {
    /// <summary>
    /// Collection and signal fields are null until Bind.
    /// </summary>
    private ModelCollection<MiscViewModel> _DragonItems;
    private ModelCollection<RaidExchangePackViewModel> _ExchangePacks;
    private Signal<ExchangeRaidPackCommand> _ExchangeRaidPack;
    private Signal<ReloadRaidExchangeCommand> _ReloadRaidExchange;
    private Signal<RandomRaidExchangeCommand> _RandomRaidExchange;
    
    public RaidExchangeViewModelBase(string id) : base(id) {
    }
    
    public virtual ModelCollection<MiscViewModel> DragonItems {
        get { return _DragonItems; }
        set { _DragonItems = value; }
    }
    
    public virtual ModelCollection<RaidExchangePackViewModel> ExchangePacks {
        get { return _ExchangePacks; }
        set { _ExchangePacks = value; }
    }
    
    public virtual Signal<ExchangeRaidPackCommand> ExchangeRaidPack {
        get { return _ExchangeRaidPack; }
        set { _ExchangeRaidPack = value; }
    }
    
    public virtual Signal<ReloadRaidExchangeCommand> ReloadRaidExchange {
        get { return _ReloadRaidExchange; }
        set { _ReloadRaidExchange = value; }
    }
    
    public virtual Signal<RandomRaidExchangeCommand> RandomRaidExchange {
        get { return _RandomRaidExchange; }
        set { _RandomRaidExchange = value; }
    }

    /// <summary>
    /// Order inside Bind does not matter here, because nothing in Bind reads another member.
    /// </summary>
    public override void Bind() {
        base.Bind();
        ExchangeRaidPack = new Signal<ExchangeRaidPackCommand>(this);
        ReloadRaidExchange = new Signal<ReloadRaidExchangeCommand>(this);
        RandomRaidExchange = new Signal<RandomRaidExchangeCommand>(this);
        _DragonItems = new ModelCollection<MiscViewModel>(this,"DragonItems");
        _ExchangePacks = new ModelCollection<RaidExchangePackViewModel>(this,"ExchangePacks");
    }
        /// <summary>
        /// Wraps the given pack in a new command before publishing; a null argument is passed along
        /// unchanged.
        /// </summary>
        public virtual void ExecuteExchangeRaidPack(RaidExchangePackViewModel argument){
            ExchangeRaidPack.OnNext(new ExchangeRaidPackCommand() {
             Argument = argument
            });
        }
        public virtual void ExecuteReloadRaidExchange(){
            ReloadRaidExchange.OnNext(new ReloadRaidExchangeCommand() {
            });
        }
        public virtual void ExecuteRandomRaidExchange(){
            RandomRaidExchange.OnNext(new RandomRaidExchangeCommand() {
            });
        }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        
        // ParameterType records that this command expects a RaidExchangePackViewModel, matching
        // the Argument on ExchangeRaidPackCommand.
        list.Add(new ViewModelCommandInfo("ExchangeRaidPack", ExchangeRaidPack){ParameterType =  typeof(RaidExchangePackViewModel)});
        list.Add(new ViewModelCommandInfo("ReloadRaidExchange", ReloadRaidExchange){ParameterType =  typeof(void)});
        list.Add(new ViewModelCommandInfo("RandomRaidExchange", RandomRaidExchange){ParameterType =  typeof(void)});
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        
        // Both collections are registered with the first two flags true, the same flags used for
        // view-model collections in the other raid view models.
        list.Add(new ViewModelPropertyInfo(_DragonItems, true, true, false, false));
        list.Add(new ViewModelPropertyInfo(_ExchangePacks, true, true, false, false));
    }
}

/// <summary>
/// The extra members are ordinary public fields, not P&lt;&gt; or ModelCollection wrappers, so the
/// framework's property lists never include them.
/// </summary>
public class RaidExchangeViewModel : RaidExchangeViewModelBase {
    public RaidExchangeViewModel(string id) : base(id) {
    }
    /// <summary>
    /// Defaults to false; nothing in this class sets or reads it.
    /// </summary>
    public bool IsInitedPackage;
    /// <summary>
    /// Holds a disposable handle, null until assigned elsewhere.
    /// </summary>
    public IDisposable ReloadDisposable;
    /// <summary>
    /// Created at construction, unlike the framework members, so it is usable before Bind and
    /// starts empty.
    /// </summary>
    public HashSet<long> setMiscInRaid = new HashSet<long>();

}
