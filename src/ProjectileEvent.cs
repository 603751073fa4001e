/// <summary>
/// Projectile spawn data: time, start point, damage share, speed, projectile and effect ids, pivot,
/// sounds and timings. MasterAnimationEvent copies all of it, storing ProjectilePivot as
/// EffectPivot and SoundEffectId as SoundId.
/// </summary>
public class ProjectileEvent : BaseModel
{
    public float Time { get; private set; }

    public float StartPointX { get; private set; }

    public float StartPointY { get; private set; }

    public float DamagePercent { get; private set; }

    public float ProjectileSpeed { get; private set; }

    public long ProjectileId { get; private set; }

    public long ProjectileEffectId { get; private set; }

    public EffectPivotType ProjectilePivot { get; private set; }

    public long SoundEffectId { get; private set; }

    public long SoundCreateProjectileId { get; private set; }

    public float BonusTimeToUseSound { get; private set; }

    public float TimeToFinishEffect { get; private set; }
}
