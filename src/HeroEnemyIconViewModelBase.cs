/*
 * Base for the enemy hero icon view model, extending HeroIconViewModel with one observable
 * HeroEnemy property. Bind creates that property after the base binding, and FillProperties
 * reports it along with the inherited properties. The HeroEnemy accessor reads and writes through
 * the property. The backing field stays null until Bind runs or the property is assigned, so that
 * must happen first.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using System;
[Serializable]
[ViewModelData("HeroEnemyIconViewModel", "HeroEnemyIconViewModel")]
public partial class HeroEnemyIconViewModelBase
    : HeroIconViewModel
{
    
    private P<HeroEnemy> _HeroEnemyProperty;
    public HeroEnemyIconViewModelBase(string id) : base(id)
    {
    }
    
    public virtual P<HeroEnemy> HeroEnemyProperty
    {
        get
        {
            return _HeroEnemyProperty;
        }
        set
        {
            _HeroEnemyProperty = value;
        }
    }
    
    public virtual HeroEnemy HeroEnemy
    {
        get
        {
            return HeroEnemyProperty.Value;
        }
        set
        {
            HeroEnemyProperty.Value = value;
        }
    }
    
    public override void Bind()
    {
        base.Bind();
        this._HeroEnemyProperty = new P<HeroEnemy>(this, "HeroEnemy");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_HeroEnemyProperty, false, false, false, false));
    }
}
