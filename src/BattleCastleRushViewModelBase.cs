/*
 * Extends BattleNotLimitTimeViewModel with observable total damage and boss health values and a
 * boss level-up signal. InitViewModel creates all three backing objects after the base setup, so
 * the TotalDamage and HealthBoss accessors and Execute can only be used once it has run.
 */
using System;
using Core.MVVM;
using MyCollections = System.Collections;


public class BattleCastleRushViewModelBase : BattleNotLimitTimeViewModel
{
    public Core.MVVM.PropertyChange<Int64> TotalDamageProperty;

    public Core.MVVM.PropertyChange<Single> HealthBossProperty;

    public Core.MVVM.Signal<BossLevelUpCommand> BossLevelUpCommand;

    public BattleCastleRushViewModelBase()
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
        this.BossLevelUpCommand = new Core.MVVM.Signal<BossLevelUpCommand>(this);
        // Routes the signal's main callback to the virtual BossLevelUp, whose body is empty here,
        // so subclasses supply the handling.
        this.BossLevelUpCommand.MainCallback = this.BossLevelUp;
        this.TotalDamageProperty = new Core.MVVM.PropertyChange<Int64>();
        this.HealthBossProperty = new Core.MVVM.PropertyChange<Single>();
    }

    public virtual void BossLevelUp(BossLevelUpCommand command)
    { 
    }

    public virtual void Execute(BossLevelUpCommand command)
    {
        this.BossLevelUpCommand.Invoke(command);
    }
}
