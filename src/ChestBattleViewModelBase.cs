/*
 * Holds a chest's position twice, as a model-side and a view-side observable Vector3, and offers
 * one parameterless click command. Bind creates the two P<Vector3> objects and the Signal. Until
 * Bind runs, those backing fields are null, so the plain Vector3 properties and
 * ExecuteOnClickChestBattle throw if used first. FillCommands and FillProperties then publish
 * those same objects under their names.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class ChestBattleViewModelBase : ViewModel
{
    private P<Vector3> _PositionModelProperty;
    private P<Vector3> _PositionViewProperty;
    private Signal<OnClickChestBattleCommand> _OnClickChestBattle;
    public ChestBattleViewModelBase(string id) : base(id)
    {
    }
    public virtual P<Vector3> PositionModelProperty
    {
        get { return _PositionModelProperty; }
        set { _PositionModelProperty = value; }
    }
    public virtual P<Vector3> PositionViewProperty
    {
        get { return _PositionViewProperty; }
        set { _PositionViewProperty = value; }
    }
    /// <summary>
    /// Reads and writes go through the virtual PositionModelProperty, so a subclass overriding that
    /// property changes where this value is stored.
    /// </summary>
    public virtual Vector3 PositionModel
    {
        get { return PositionModelProperty.Value; }
        set { PositionModelProperty.Value = value; }
    }
    public virtual Vector3 PositionView
    {
        get { return PositionViewProperty.Value; }
        set { PositionViewProperty.Value = value; }
    }
    public virtual Signal<OnClickChestBattleCommand> OnClickChestBattle
    {
        get { return _OnClickChestBattle; }
        set { _OnClickChestBattle = value; }
    }
    public override void Bind()
    {
        base.Bind();
        OnClickChestBattle = new Signal<OnClickChestBattleCommand>(this);
        // The name passed here is the wrapper property's name, PositionModel; keep the two in step
        // when renaming.
        _PositionModelProperty = new P<Vector3>(this, "PositionModel");
        _PositionViewProperty = new P<Vector3>(this, "PositionView");
    }
    public virtual void ExecuteOnClickChestBattle()
    {
        // Each call pushes a fresh command object to the signal's subscribers.
        OnClickChestBattle.OnNext(new OnClickChestBattleCommand());
    }
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        // ParameterType void records that the command takes no argument, matching the
        // parameterless Execute method.
        list.Add(new ViewModelCommandInfo("OnClickChestBattle", OnClickChestBattle) { ParameterType = typeof (void)});
    }
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_PositionModelProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_PositionViewProperty, false, false, false, false));
    }
}
