/*
 * Describes a projectile spawn: animation event, skill, start position, effect and projectile ids,
 * and speed.
 */
using Core.MVVM;
using UnityEngine;

public class CreateProjectileCommand : ICommand
{
    public MasterAnimationEvent AnimationEvent { get; set; }
    public SkillBattle Skill { get; set; }
    public Vector3 Position { get; set; }
    public long EffectId { get; set; }
    public long ProjectileId { get; set; }
    public float Speed { get; set; }
}
