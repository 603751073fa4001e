/*
 * Extends BattleNotLimitTimeViewModel with a RecoverBattle signal that InitViewModel creates after
 * the base setup; Execute passes a RecoverBattleCommand to it and needs InitViewModel to have run
 * first.
 */
using Core.MVVM;
using MyCollections = System.Collections;


public class BattleCastleTowerViewModelBase : BattleNotLimitTimeViewModel
{
    public Core.MVVM.Signal<RecoverBattleCommand>  RecoverBattle;

    public BattleCastleTowerViewModelBase()
    { 
    }

    public override void InitViewModel()
    {
        base.InitViewModel();
        this.RecoverBattle = new Core.MVVM.Signal<RecoverBattleCommand>(this);
    }

    public virtual void Execute(RecoverBattleCommand command)
    {
        this.RecoverBattle.Invoke(command);
    }
}
