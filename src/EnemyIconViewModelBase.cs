/*
 * Carries the display data of an enemy icon as six reactive properties: rarity, hero, name, level,
 * a numeric icon value and hero type. It also exposes two init commands that take no argument.
 * Bind creates all of them after the base Bind, and before that the value accessors and Execute
 * methods hit null. FillProperties registers the six private fields with four flags each.
 * FillCommands registers both signals with a void parameter type, matching Execute methods that
 * take no argument.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

#region View
public class EnemyIconViewModelBase : ViewModel {

    private P<RarityType> _RarityProperty;

    private P<HeroEnemy> _HeroProperty;

    private P<string> _NameProperty;

    private P<int> _LevelProperty;

    private P<long> _IconProperty;

    private P<HeroType> _HeroTypeProperty;

    private Signal<OnInitEnemyIconCommand> _OnInitEnemyIcon;

    private Signal<OnInitMasterEnemyIconCommand> _OnInitMasterEnemyIcon;

    public EnemyIconViewModelBase(string id) : base(id) {
    }

    public virtual P<RarityType> RarityProperty {
        get { return _RarityProperty; }
        set { _RarityProperty = value; }
    }

    public virtual P<HeroEnemy> HeroProperty {
        get { return _HeroProperty; }
        set { _HeroProperty = value; }
    }

    public virtual P<string> NameProperty {
        get { return _NameProperty; }
        set { _NameProperty = value; }
    }

    public virtual P<int> LevelProperty {
        get { return _LevelProperty; }
        set { _LevelProperty = value; }
    }

    public virtual P<long> IconProperty {
        get { return _IconProperty; }
        set { _IconProperty = value; }
    }

    public virtual P<HeroType> HeroTypeProperty {
        get { return _HeroTypeProperty; }
        set { _HeroTypeProperty = value; }
    }

    /// <summary>
    /// Each value accessor reads or writes the Value of its P&lt;T&gt; through the virtual property
    /// getter, so assigning Rarity changes the shared P&lt;RarityType&gt; object rather than the
    /// field.
    /// </summary>
    public virtual RarityType Rarity {
        get { return RarityProperty.Value; }
        set { RarityProperty.Value = value; }
    }

    public virtual HeroEnemy Hero {
        get { return HeroProperty.Value; }
        set { HeroProperty.Value = value; }
    }

    public virtual System.String Name {
        get { return NameProperty.Value; }
        set { NameProperty.Value = value; }
    }

    public virtual int Level {
        get { return LevelProperty.Value; }
        set { LevelProperty.Value = value; }
    }

    public virtual long Icon {
        get { return IconProperty.Value; }
        set { IconProperty.Value = value; }
    }

    public virtual HeroType HeroType {
        get { return HeroTypeProperty.Value; }
        set { HeroTypeProperty.Value = value; }
    }

    public virtual Signal<OnInitEnemyIconCommand> OnInitEnemyIcon {
        get { return _OnInitEnemyIcon; }
        set { _OnInitEnemyIcon = value; }
    }

    public virtual Signal<OnInitMasterEnemyIconCommand> OnInitMasterEnemyIcon {
        get { return _OnInitMasterEnemyIcon; }
        set { _OnInitMasterEnemyIcon = value; }
    }

    /// <summary>
    /// Both signals are set through their virtual setters before the six properties are created. A
    /// repeated Bind replaces all eight with new instances, so anything still holding the old ones
    /// no longer sees updates.
    /// </summary>
    public override void Bind() {
        base.Bind();
        OnInitEnemyIcon = new Signal<OnInitEnemyIconCommand >(this);
        OnInitMasterEnemyIcon = new Signal<OnInitMasterEnemyIconCommand >(this);
        _RarityProperty = new P<RarityType >(this, "Rarity");
        _HeroProperty = new P<HeroEnemy >(this, "Hero");
        _NameProperty = new P<System.String >(this, "Name");
        _LevelProperty = new P<int >(this, "Level");
        _IconProperty = new P<long >(this, "Icon");
        _HeroTypeProperty = new P<HeroType >(this, "HeroType");
    }

    /// <summary>
    /// Builds a fresh command on each call, so no two calls share a command instance.
    /// </summary>
    public virtual void ExecuteOnInitEnemyIcon() {
        OnInitEnemyIcon.OnNext(new OnInitEnemyIconCommand());
    }

    public virtual void ExecuteOnInitMasterEnemyIcon() {
        OnInitMasterEnemyIcon.OnNext(new OnInitMasterEnemyIconCommand());
    }

    /// <summary>
    /// The void ParameterType records that neither command carries data. If an Execute method gains
    /// an argument, its entry here has to change to the same type.
    /// </summary>
    protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OnInitEnemyIcon", OnInitEnemyIcon){
            ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("OnInitMasterEnemyIcon", OnInitMasterEnemyIcon){
            ParameterType = typeof(void)});
    }

    /// <summary>
    /// Every entry passes the private field, so an override of a property getter does not change
    /// what gets registered.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // For all six properties the first, second and fourth flags are false.
        list.Add(new ViewModelPropertyInfo(this._RarityProperty, false, false, true, false));
        list.Add(new ViewModelPropertyInfo(this._HeroProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._LevelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._IconProperty, false, false, false, false));
        // HeroType, like Rarity, is flagged in the third position, unlike the other four.
        list.Add(new ViewModelPropertyInfo(this._HeroTypeProperty, false, false, true, false));
    }
}

/// <summary>
/// Adds no members and only forwards the id to the base constructor.
/// </summary>
public class EnemyIconViewModel : EnemyIconViewModelBase {
    public EnemyIconViewModel(string id) : base(id) {
    }
}
#endregion
