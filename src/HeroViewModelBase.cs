/*
 * Generated base view model that holds one hero's display data as eighteen reactive P<T>
 * properties: identifiers, combat stats, level values, type, icon, name, rarity and deck
 * membership. Each value lives in a private P<T> field that Bind creates. The XProperty accessors
 * expose that object itself, and the plain accessors such as HP read and write its Value. Until
 * Bind has run every field is null, so using a plain accessor before then throws a
 * NullReferenceException. FillProperties appends each P<T> with its flags to the list it is given,
 * and FillCommands adds nothing beyond the base.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;


public class HeroViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
    
    /// <summary>
    /// Backing field for the master id. Like every P&lt;T&gt; field below, it stays null until Bind
    /// assigns it, and the constructor does not touch it.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<string> _MasterIdProperty;
    
    /// <summary>
    /// The float values from HP through LethalPercent, and EXP, each sit in their own
    /// P&lt;float&gt;. None is derived from another, so each must be set separately.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<float> _HPProperty;
    
    private uFrame.MVVM.ViewModels.P<float> _PATKProperty;
    
    private uFrame.MVVM.ViewModels.P<float> _MATKProperty;
    
    private uFrame.MVVM.ViewModels.P<float> _DEFProperty;
    
    private uFrame.MVVM.ViewModels.P<float> _SPDProperty;
    
    private uFrame.MVVM.ViewModels.P<float> _CounterPercentProperty;
    
    private uFrame.MVVM.ViewModels.P<float> _CritPercentProperty;
    
    private uFrame.MVVM.ViewModels.P<float> _LethalPercentProperty;
    
    private uFrame.MVVM.ViewModels.P<float> _EXPProperty;
    
    /// <summary>
    /// Level and MaxLevel are separate P&lt;int&gt; values, and nothing in this class keeps Level
    /// at or below MaxLevel.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<int> _LevelProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _MaxLevelProperty;
    
    /// <summary>
    /// HeroType is the one property whose FillProperties entry sets the third flag.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<HeroType> _HeroTypeProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _IconIdProperty;
    
    private uFrame.MVVM.ViewModels.P<string> _NameProperty;
    
    private uFrame.MVVM.ViewModels.P<int> _RarityProperty;
    
    /// <summary>
    /// Deck membership is stored as a plain bool here rather than worked out from any deck data.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<bool> _IsInDeckProperty;
    
    /// <summary>
    /// UserHeroId and MasterId are two distinct string properties, and each is set on its own.
    /// </summary>
    private uFrame.MVVM.ViewModels.P<string> _UserHeroIdProperty;
    
    /// <summary>
    /// Only passes the id to ViewModel; the properties are created in Bind, not here.
    /// </summary>
    public HeroViewModelBase(string id) : 
            base(id) {
    }
    
    /// <summary>
    /// Exposes the P&lt;string&gt; object itself. The setter swaps in another instance, after which
    /// MasterId reads and writes the new one, while anything holding the old object keeps it.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<string> MasterIdProperty {
        get {
            return this._MasterIdProperty;
        }
        set {
            this._MasterIdProperty = value;
        }
    }
    
    /// <summary>
    /// All the XProperty accessors below follow the pattern of MasterIdProperty: get returns the
    /// field, and set replaces it without raising any notification of its own.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<float> HPProperty {
        get {
            return this._HPProperty;
        }
        set {
            this._HPProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<float> PATKProperty {
        get {
            return this._PATKProperty;
        }
        set {
            this._PATKProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<float> MATKProperty {
        get {
            return this._MATKProperty;
        }
        set {
            this._MATKProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<float> DEFProperty {
        get {
            return this._DEFProperty;
        }
        set {
            this._DEFProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<float> SPDProperty {
        get {
            return this._SPDProperty;
        }
        set {
            this._SPDProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<float> CounterPercentProperty {
        get {
            return this._CounterPercentProperty;
        }
        set {
            this._CounterPercentProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<float> CritPercentProperty {
        get {
            return this._CritPercentProperty;
        }
        set {
            this._CritPercentProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<float> LethalPercentProperty {
        get {
            return this._LethalPercentProperty;
        }
        set {
            this._LethalPercentProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<float> EXPProperty {
        get {
            return this._EXPProperty;
        }
        set {
            this._EXPProperty = value;
        }
    }
    
    /// <summary>
    /// LevelProperty and MaxLevelProperty expose the P&lt;int&gt; objects themselves; replacing one
    /// detaches Level or MaxLevel from the old object.
    /// </summary>
    public virtual uFrame.MVVM.ViewModels.P<int> LevelProperty {
        get {
            return this._LevelProperty;
        }
        set {
            this._LevelProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> MaxLevelProperty {
        get {
            return this._MaxLevelProperty;
        }
        set {
            this._MaxLevelProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<HeroType> HeroTypeProperty {
        get {
            return this._HeroTypeProperty;
        }
        set {
            this._HeroTypeProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> IconIdProperty {
        get {
            return this._IconIdProperty;
        }
        set {
            this._IconIdProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> NameProperty {
        get {
            return this._NameProperty;
        }
        set {
            this._NameProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<int> RarityProperty {
        get {
            return this._RarityProperty;
        }
        set {
            this._RarityProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<bool> IsInDeckProperty {
        get {
            return this._IsInDeckProperty;
        }
        set {
            this._IsInDeckProperty = value;
        }
    }
    
    public virtual uFrame.MVVM.ViewModels.P<string> UserHeroIdProperty {
        get {
            return this._UserHeroIdProperty;
        }
        set {
            this._UserHeroIdProperty = value;
        }
    }
    
    /// <summary>
    /// Reads and writes go through the virtual MasterIdProperty, so a subclass that overrides that
    /// accessor also redirects this one.
    /// </summary>
    public virtual string MasterId {
        get {
            return this.MasterIdProperty.Value;
        }
        set {
            this.MasterIdProperty.Value = value;
        }
    }
    
    /// <summary>
    /// HP and the accessors after it dereference their P&lt;T&gt; with no null check, so Bind must
    /// have run first.
    /// </summary>
    public virtual float HP {
        get {
            return this.HPProperty.Value;
        }
        set {
            this.HPProperty.Value = value;
        }
    }
    
    public virtual float PATK {
        get {
            return this.PATKProperty.Value;
        }
        set {
            this.PATKProperty.Value = value;
        }
    }
    
    public virtual float MATK {
        get {
            return this.MATKProperty.Value;
        }
        set {
            this.MATKProperty.Value = value;
        }
    }
    
    public virtual float DEF {
        get {
            return this.DEFProperty.Value;
        }
        set {
            this.DEFProperty.Value = value;
        }
    }
    
    public virtual float SPD {
        get {
            return this.SPDProperty.Value;
        }
        set {
            this.SPDProperty.Value = value;
        }
    }
    
    /// <summary>
    /// CounterPercent, CritPercent and LethalPercent are stored as given, with no range enforced
    /// here.
    /// </summary>
    public virtual float CounterPercent {
        get {
            return this.CounterPercentProperty.Value;
        }
        set {
            this.CounterPercentProperty.Value = value;
        }
    }
    
    public virtual float CritPercent {
        get {
            return this.CritPercentProperty.Value;
        }
        set {
            this.CritPercentProperty.Value = value;
        }
    }
    
    public virtual float LethalPercent {
        get {
            return this.LethalPercentProperty.Value;
        }
        set {
            this.LethalPercentProperty.Value = value;
        }
    }
    
    public virtual float EXP {
        get {
            return this.EXPProperty.Value;
        }
        set {
            this.EXPProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Writing Level changes only LevelProperty; MaxLevel and EXP are left as they are.
    /// </summary>
    public virtual int Level {
        get {
            return this.LevelProperty.Value;
        }
        set {
            this.LevelProperty.Value = value;
        }
    }
    
    public virtual int MaxLevel {
        get {
            return this.MaxLevelProperty.Value;
        }
        set {
            this.MaxLevelProperty.Value = value;
        }
    }
    
    public virtual HeroType HeroType {
        get {
            return this.HeroTypeProperty.Value;
        }
        set {
            this.HeroTypeProperty.Value = value;
        }
    }
    
    /// <summary>
    /// IconId is a string for heroes, read and written through IconIdProperty.
    /// </summary>
    public virtual string IconId {
        get {
            return this.IconIdProperty.Value;
        }
        set {
            this.IconIdProperty.Value = value;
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
    
    public virtual int Rarity {
        get {
            return this.RarityProperty.Value;
        }
        set {
            this.RarityProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Setting IsInDeck only sets IsInDeckProperty.Value; this class touches no other deck data.
    /// </summary>
    public virtual bool IsInDeck {
        get {
            return this.IsInDeckProperty.Value;
        }
        set {
            this.IsInDeckProperty.Value = value;
        }
    }
    
    /// <summary>
    /// UserHeroId reads through UserHeroIdProperty, the last field Bind creates.
    /// </summary>
    public virtual string UserHeroId {
        get {
            return this.UserHeroIdProperty.Value;
        }
        set {
            this.UserHeroIdProperty.Value = value;
        }
    }
    
    /// <summary>
    /// Creates every P&lt;T&gt;, each tied to this view model and named after its public accessor.
    /// It must run before any plain accessor is used.
    /// </summary>
    public override void Bind() {
        // The base binding runs first, before any of this class's properties exist.
        base.Bind();
        // Assigns the backing fields directly, so overrides of the virtual XProperty setters are
        // not called during Bind.
        this._MasterIdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "MasterId");
        this._HPProperty = new uFrame.MVVM.ViewModels.P<float>(this, "HP");
        this._PATKProperty = new uFrame.MVVM.ViewModels.P<float>(this, "PATK");
        this._MATKProperty = new uFrame.MVVM.ViewModels.P<float>(this, "MATK");
        this._DEFProperty = new uFrame.MVVM.ViewModels.P<float>(this, "DEF");
        this._SPDProperty = new uFrame.MVVM.ViewModels.P<float>(this, "SPD");
        this._CounterPercentProperty = new uFrame.MVVM.ViewModels.P<float>(this, "CounterPercent");
        this._CritPercentProperty = new uFrame.MVVM.ViewModels.P<float>(this, "CritPercent");
        this._LethalPercentProperty = new uFrame.MVVM.ViewModels.P<float>(this, "LethalPercent");
        this._EXPProperty = new uFrame.MVVM.ViewModels.P<float>(this, "EXP");
        this._LevelProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Level");
        this._MaxLevelProperty = new uFrame.MVVM.ViewModels.P<int>(this, "MaxLevel");
        this._HeroTypeProperty = new uFrame.MVVM.ViewModels.P<HeroType>(this, "HeroType");
        this._IconIdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconId");
        this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
        this._RarityProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Rarity");
        this._IsInDeckProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsInDeck");
        // The fields are created in the same order that FillProperties lists them.
        this._UserHeroIdProperty = new uFrame.MVVM.ViewModels.P<string>(this, "UserHeroId");
    }
    
    /// <summary>
    /// Hero view models add no commands, so only the base's commands end up in the list.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    /// <summary>
    /// Appends one ViewModelPropertyInfo per P&lt;T&gt; after the base's entries. Because it reads
    /// the fields, calling it before Bind would pass null fields.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MasterIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HPProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PATKProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MATKProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._DEFProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SPDProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CounterPercentProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._CritPercentProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._LethalPercentProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._EXPProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._LevelProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._MaxLevelProperty, false, false, false, false));
        // HeroType is the only entry with its third flag true; the other seventeen pass four
        // falses.
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._HeroTypeProperty, false, false, true, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IconIdProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._RarityProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsInDeckProperty, false, false, false, false));
        list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UserHeroIdProperty, false, false, false, false));
    }
}
