/*
 * Empty HeroBattleViewModel subclass adding no members, so it behaves like its base.
 */
using Core.MVVM;
using UnityEngine;

public class HeroBattleSupportViewModelBase : HeroBattleViewModel
{

}
