/*
 * Extends BattleNotLimitTimeViewModel with a CheckAppearBoss signal that InitViewModel creates
 * after the base setup; Execute passes a CheckAppearBossCommand to it and needs InitViewModel to
 * have run first.
 */
using Core.MVVM;
using MyCollections = System.Collections;


public class BattleDungeonViewModelBase : BattleNotLimitTimeViewModel
{
    public Core.MVVM.Signal<CheckAppearBossCommand>  CheckAppearBoss;

    public BattleDungeonViewModelBase()
    { 
    }

    public override void InitViewModel()
    {
        base.InitViewModel();
        this.CheckAppearBoss = new Core.MVVM.Signal<CheckAppearBossCommand>(this);
    }

    public virtual void Execute(CheckAppearBossCommand command)
    {
        this.CheckAppearBoss.Invoke(command);
    }
}
