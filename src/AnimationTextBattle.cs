/// <summary>
/// The text animations of a battle; each name is the key of its prefab in the setting resource
/// bundles.
/// </summary>
public enum AnimationTextBattle
{
    BattleStart,
    NextWave,
    BossWarning,
    FinishBattle,
    BossLevelUp,
    SummonFriend
}
