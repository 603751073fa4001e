/*
 * Carries one Vector3 used as the target position for an attack.
 */
using Core.MVVM;
using UnityEngine;

public class ChangeTargetPositionWhenAttackCommand : ICommand
{
  public Vector3 Argument {get;set;}
}
