/*
 * A per-player detail view model. It has eight reactive scalar properties (ready, empty, avatar,
 * host, kick enabled, name, Properties, owner), an observable Heroes collection of
 * HeroIconViewModel and one LoadPlayerMultiDetail signal that takes a bool. Each scalar is exposed
 * twice: as the P object for binding, and as a plain-typed wrapper over its Value. Bind builds
 * every P, the collection and the signal, naming each after its wrapper property. The wrappers
 * throw until Bind has run. FillProperties then registers all nine members in declaration order.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class PlayerMultiDetailViewModelBase : ViewModel {
    
    /// <summary>
    /// Each backing field stays null until Bind assigns it or its virtual setter replaces it.
    /// Replacing one later swaps out the object that any earlier subscriber still holds.
    /// </summary>
    private P<bool> _IsReadyProperty;
    private P<bool> _IsEmptyProperty;
    private P<long> _AvatarProperty;
    private P<bool> _IsHostProperty;
    private P<bool> _EnableKickProperty;
    private P<string> _PlayerNameProperty;
    private P<int> _PropertiesProperty;
    private P<bool> _IsOwnerProperty;
    private ModelCollection<HeroIconViewModel> _Heroes;
    private Signal<LoadPlayerMultiDetailCommand> _LoadPlayerMultiDetail;
    
    public PlayerMultiDetailViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// The setters on these P&lt;T&gt; properties replace the whole observable object, not its
    /// value. Changing a value goes through a plain wrapper such as IsReady below.
    /// </summary>
    public virtual P<bool> IsReadyProperty {
        get {
            return this._IsReadyProperty;
        }
        set {
            this._IsReadyProperty = value;
        }
    }
    
    public virtual P<bool> IsEmptyProperty {
        get {
            return this._IsEmptyProperty;
        }
        set {
            this._IsEmptyProperty = value;
        }
    }
    
    public virtual P<long> AvatarProperty {
        get {
            return this._AvatarProperty;
        }
        set {
            this._AvatarProperty = value;
        }
    }
    
    public virtual P<bool> IsHostProperty {
        get {
            return this._IsHostProperty;
        }
        set {
            this._IsHostProperty = value;
        }
    }
    
    public virtual P<bool> EnableKickProperty {
        get {
            return this._EnableKickProperty;
        }
        set {
            this._EnableKickProperty = value;
        }
    }
    
    public virtual P<string> PlayerNameProperty {
        get {
            return this._PlayerNameProperty;
        }
        set {
            this._PlayerNameProperty = value;
        }
    }
    
    public virtual P<int> PropertiesProperty {
        get {
            return this._PropertiesProperty;
        }
        set {
            this._PropertiesProperty = value;
        }
    }
    
    public virtual P<bool> IsOwnerProperty {
        get {
            return this._IsOwnerProperty;
        }
        set {
            this._IsOwnerProperty = value;
        }
    }
    
    /// <summary>
    /// IsReady = true writes true into IsReadyProperty.Value; the P&lt;bool&gt; object itself stays
    /// the same.
    /// </summary>
    public virtual bool IsReady {
        get {
            return this.IsReadyProperty.Value;
        }
        set {
            this.IsReadyProperty.Value = value;
        }
    }
    
    public virtual bool IsEmpty {
        get {
            return this.IsEmptyProperty.Value;
        }
        set {
            this.IsEmptyProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Avatar carries a long through a P&lt;long&gt;, so values beyond int.MaxValue fit without
    /// truncation.
    /// </summary>
    public virtual long Avatar {
        get {
            return this.AvatarProperty.Value;
        }
        set {
            this.AvatarProperty.Value = value;
        }
    }
    
    public virtual bool IsHost {
        get {
            return this.IsHostProperty.Value;
        }
        set {
            this.IsHostProperty.Value = value;
        }
    }
    
    public virtual bool EnableKick {
        get {
            return this.EnableKickProperty.Value;
        }
        set {
            this.EnableKickProperty.Value = value;
        }
    }
    
    public virtual string PlayerName {
        get {
            return this.PlayerNameProperty.Value;
        }
        set {
            this.PlayerNameProperty.Value = value;
        }
    }
    
    public virtual int Properties {
        get {
            return this.PropertiesProperty.Value;
        }
        set {
            this.PropertiesProperty.Value = value;
        }
    }
    
    public virtual bool IsOwner {
        get {
            return this.IsOwnerProperty.Value;
        }
        set {
            this.IsOwnerProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Heroes is a collection, so this setter swaps the whole ModelCollection; items are added to
    /// or removed from the collection itself.
    /// </summary>
    public virtual ModelCollection<HeroIconViewModel> Heroes {
        get {
            return this._Heroes;
        }
        set {
            this._Heroes = value;
        }
    }
    
    public virtual Signal<LoadPlayerMultiDetailCommand> LoadPlayerMultiDetail {
        get {
            return this._LoadPlayerMultiDetail;
        }
        set {
            this._LoadPlayerMultiDetail = value;
        }
    }
    
    /// <summary>
    /// The signal is created first, through its virtual setter. The properties and collection are
    /// written straight to fields, so overrides of their setters are bypassed during Bind.
    /// </summary>
    public override void Bind() {
        base.Bind();
        this.LoadPlayerMultiDetail = new Signal<LoadPlayerMultiDetailCommand>(this);
        this._IsReadyProperty = new P<bool>(this, "IsReady");
        this._IsEmptyProperty = new P<bool>(this, "IsEmpty");
        this._AvatarProperty = new P<long>(this, "Avatar");
        this._IsHostProperty = new P<bool>(this, "IsHost");
        this._EnableKickProperty = new P<bool>(this, "EnableKick");
        this._PlayerNameProperty = new P<string>(this, "PlayerName");
        this._PropertiesProperty = new P<int>(this, "Properties");
        this._IsOwnerProperty = new P<bool>(this, "IsOwner");
        this._Heroes = new ModelCollection<HeroIconViewModel>(this, "Heroes");
    }
    
    /// <summary>
    /// The bool is copied into the command's Argument. For example,
    /// ExecuteLoadPlayerMultiDetail(true) publishes a LoadPlayerMultiDetailCommand whose Argument
    /// is true. FillCommands advertises the same bool type.
    /// </summary>
    public virtual void ExecuteLoadPlayerMultiDetail(bool argument) {
        this.LoadPlayerMultiDetail.OnNext(new LoadPlayerMultiDetailCommand() {
                    Argument = argument});
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("LoadPlayerMultiDetail", this.LoadPlayerMultiDetail) {
                    ParameterType = typeof(bool)});
    }
    
    /// <summary>
    /// Nine entries are appended after the base ones: first the eight scalars with every flag
    /// false, then Heroes with the collection pair set.
    /// </summary>
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_IsReadyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsEmptyProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_AvatarProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsHostProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EnableKickProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PlayerNameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PropertiesProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsOwnerProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_Heroes, true, true, false, false));
    }
}
