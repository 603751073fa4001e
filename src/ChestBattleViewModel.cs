/*
 * Concrete chest view model; all state and commands come from ChestBattleViewModelBase.
 */
using UnityEngine;

public class ChestBattleViewModel : ChestBattleViewModelBase
{
    public ChestBattleViewModel(string id) : base(id)
    {
    }
}
