/// <summary>
/// Why a feature is locked: level requirement or not yet available.
/// </summary>
public enum FeatureLockType
{
    LevelLock = 0,
    CommingSoonLock = 1,
}
