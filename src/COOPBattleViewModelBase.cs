/*
 * Declares an empty subclass of LeaderBattleViewModel, adding no members or behavior.
 */
using Core.MVVM;
using UnityEngine;

public class COOPBattleViewModelBase : LeaderBattleViewModel
{

}
