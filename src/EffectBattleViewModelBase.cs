/*
 * Exposes an effect's view position, kind and numeric id as observable properties, and declares no
 * commands. Bind creates the three P objects, each named after its wrapper property. The wrappers
 * PositionView, Type and EffectId read and write through those objects, so they throw until Bind
 * has run. FillProperties lists all three with every flag false.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class EffectBattleViewModelBase : ViewModel
{
    private P<Vector3> _PositionViewProperty;
    private P<EffectBattleEnum> _TypeProperty;
    private P<Int64> _EffectIdProperty;
    public EffectBattleViewModelBase(string id) : base(id)
    {
    }
    public virtual P<Vector3> PositionViewProperty
    {
        get { return _PositionViewProperty; }
        set { _PositionViewProperty = value; }
    }
    public virtual P<EffectBattleEnum> TypeProperty
    {
        get { return _TypeProperty; }
        set { _TypeProperty = value; }
    }
    public virtual P<Int64> EffectIdProperty
    {
        get { return _EffectIdProperty; }
        set { _EffectIdProperty = value; }
    }
    /// <summary>
    /// Virtual, and reads through the virtual PositionViewProperty, so overriding either one
    /// redirects where the position is stored.
    /// </summary>
    public virtual Vector3 PositionView
    {
        get { return PositionViewProperty.Value; }
        set { PositionViewProperty.Value = value; }
    }
    public virtual EffectBattleEnum Type
    {
        get { return TypeProperty.Value; }
        set { TypeProperty.Value = value; }
    }
    public virtual Int64 EffectId
    {
        get { return EffectIdProperty.Value; }
        set { EffectIdProperty.Value = value; }
    }
    public override void Bind()
    {
        base.Bind();
        _PositionViewProperty = new P<Vector3>(this, "PositionView");
        _TypeProperty = new P<EffectBattleEnum>(this, "Type");
        _EffectIdProperty = new P<Int64>(this, "EffectId");
    }
    /// <summary>
    /// Adds nothing beyond the base commands, since this type has no Signals.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_PositionViewProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_EffectIdProperty, false, false, false, false));
    }
}
