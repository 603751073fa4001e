using Core.MVVM;
using MVVM.Services;
using UnityEngine;

/// <summary>
/// Empty subclass: support heroes carry no extra state beyond HeroBattleViewModel.
/// </summary>
public class HeroBattleSupportViewModelBase : HeroBattleViewModel
{

}
