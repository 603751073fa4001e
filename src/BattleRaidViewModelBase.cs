/*
 * Extends BattleNotLimitTimeViewModel with observable total damage as Int64 and boss health as
 * Single. It matches BattleCastleRushViewModelBase without the level-up signal: InitViewModel
 * creates both backing PropertyChange objects after the base setup, and the accessors forward to
 * them, so they need InitViewModel to have run first.
 */
using System;
using Core.MVVM;
using MyCollections = System.Collections;


public class BattleRaidViewModelBase : BattleNotLimitTimeViewModel
{
    public Core.MVVM.PropertyChange<Int64> TotalDamageProperty;

    public Core.MVVM.PropertyChange<Single> HealthBossProperty;

    public BattleRaidViewModelBase()
    { 
    }

    public Int64 TotalDamage
    {
        set
        {
            this.TotalDamageProperty.Value = value;
        }
        get
        {
            return this.TotalDamageProperty.Value;
        }
    }

    public Single HealthBoss
    {
        set
        {
            this.HealthBossProperty.Value = value;
        }
        get
        {
            return this.HealthBossProperty.Value;
        }
    }

    public override void InitViewModel()
    {
        base.InitViewModel();
        this.TotalDamageProperty = new Core.MVVM.PropertyChange<Int64>();
        this.HealthBossProperty = new Core.MVVM.PropertyChange<Single>();
    }
}
