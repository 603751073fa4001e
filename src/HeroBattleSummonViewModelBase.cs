/*
 * Empty HeroBattleViewModel subclass; instances can go into Heroes or HeroesEnemy.
 */
using Core.MVVM;
using UnityEngine;

public class HeroBattleSummonViewModelBase : HeroBattleViewModel
{

}
