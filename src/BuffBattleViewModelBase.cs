/*
 * Bindable state for one buff: its BuffType, a long effect id and a Vector3 position, plus a
 * RemoveBuffBattle signal. Bind creates the three property holders and the signal, so the typed
 * accessors work only after it. FillProperties then registers all three properties with every flag
 * false, and FillCommands registers the parameterless remove command.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BuffBattleViewModelBase : ViewModel
{
    /// <summary>
    /// These holders are null until Bind assigns them.
    /// </summary>
    [SerializeField]
    private P<BuffType> _BuffTypeProperty;
    [SerializeField]
    private P<long> _EffectIdProperty;
    [SerializeField]
    private P<Vector3> _PositionProperty;
    [SerializeField]
    private Signal<RemoveBuffBattleCommand>  _RemoveBuffBattle;
    public BuffBattleViewModelBase(string id) : base(id)
    {
    }
    
	public virtual P<BuffType> BuffTypeProperty
    {
        get { return _BuffTypeProperty; }
        set { _BuffTypeProperty = value; }
    }
    public virtual P<long> EffectIdProperty
    {
        get { return _EffectIdProperty; }
        set { _EffectIdProperty = value; }
    }
    public virtual P<Vector3> PositionProperty
    {
        get { return _PositionProperty; }
        set { _PositionProperty = value; }
    }
    /// <summary>
    /// Each typed accessor reads or writes through its P holder and throws before Bind.
    /// </summary>
    public virtual BuffType BuffType
    {
        get { return BuffTypeProperty.Value; }
        set { BuffTypeProperty.Value = value; }
    }
    public virtual long EffectId
    {
        get { return EffectIdProperty.Value; }
        set { EffectIdProperty.Value = value; }
    }
    public virtual Vector3 Position
    {
        get { return PositionProperty.Value; }
        set { PositionProperty.Value = value; }
    }
    public virtual Signal<RemoveBuffBattleCommand> RemoveBuffBattle
    {
        get { return _RemoveBuffBattle; }
        set { _RemoveBuffBattle = value; }
    }
    
    /// <summary>
    /// base.Bind runs first, then the signal and the three properties are recreated, dropping any
    /// earlier subscribers.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        RemoveBuffBattle= new Signal<RemoveBuffBattleCommand>(this);
        _BuffTypeProperty = new P<BuffType>(this, "BuffType");
        _EffectIdProperty = new P<long>(this, "EffectId");
        _PositionProperty = new P<Vector3>(this, "Position");
    }
    
    /// <summary>
    /// Executes the RemoveBuffBattle command
    /// </summary>
    public virtual void ExecuteRemoveBuffBattle()
    {
        // Publishes an empty command that names no particular buff. Subscribers identify the buff
        // by the view model that owns the signal.
        RemoveBuffBattle.OnNext(new RemoveBuffBattleCommand() {});
    }
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("RemoveBuffBattle", RemoveBuffBattle){ParameterType = typeof(void)});
    }
    /// <summary>
    /// All three properties are value types or enums, so none of the flags is set.
    /// </summary>
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_BuffTypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EffectIdProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PositionProperty, false, false, false, false));
    }
}
