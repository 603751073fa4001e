/*
 * Timed animation event used for playing sounds or spawning projectiles. One constructor takes a
 * time, an event type and a sound id; another copies a ProjectileEvent and forces the type to
 * CreateProjectile; the parameterless one leaves everything at defaults. Properties are read-only
 * outside, and SetTime is the only public way to change a value later.
 */
using System;


public class MasterAnimationEvent : BaseModel
{
    public MasterAnimationEvent(float time, MasterEventType eventType, long soundId)
    {
        Time = time;
        Type = eventType;
        SoundId = soundId;
    }

    /// <summary>
    /// Copies every projectile field, renaming ProjectilePivot to EffectPivot and SoundEffectId to
    /// SoundId; PivotType, PauseTime and EffectId keep their default values.
    /// </summary>
    public MasterAnimationEvent(ProjectileEvent projectileEvent)
    {
        Time = projectileEvent.Time;
        StartPointX = projectileEvent.StartPointX;
        StartPointY = projectileEvent.StartPointY;
        DamagePercent = projectileEvent.DamagePercent;
        ProjectileSpeed = projectileEvent.ProjectileSpeed;
        ProjectileId = projectileEvent.ProjectileId;
        ProjectileEffectId = projectileEvent.ProjectileEffectId;
        EffectPivot = projectileEvent.ProjectilePivot;
        Type = MasterEventType.CreateProjectile;
        SoundId = projectileEvent.SoundEffectId;
        SoundCreateProjectileId = projectileEvent.SoundCreateProjectileId;
        TimeToFinishEffect = projectileEvent.TimeToFinishEffect;
        BonusTimeToUseSound = projectileEvent.BonusTimeToUseSound;
    }

    public MasterAnimationEvent()
    {
    }

    public float Time { get; private set; }

    public MasterEventType Type { get; private set; }

    public SkillPivotType PivotType { get; private set; }

    public EffectPivotType EffectPivot { get; private set; }

    public float StartPointX { get; private set; }

    public float StartPointY { get; private set; }

    public float DamagePercent { get; private set; }

    public long PauseTime { get; private set; }

    public long EffectId { get; private set; }

    public long ProjectileId { get; private set; }

    public long ProjectileEffectId { get; private set; }

    public float ProjectileSpeed { get; private set; }

    public long SoundId { get; private set; }

    public long SoundCreateProjectileId { get; private set; }

    public float BonusTimeToUseSound { get; private set; }

    public float TimeToFinishEffect { get; private set; }

	/// <summary>
	/// Shifts the event's time while leaving every other value as built.
	/// </summary>
	public void SetTime(float time)
	{
		Time = time;
	}
}
