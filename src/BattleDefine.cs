/// <summary>
/// Enums for battle difficulty, effect categories and a hero's current battle state.
/// </summary>
public enum DifficultyType
{
    Easy,
    Normal,
    Hard
}

public enum EffectBattleEnum
{
    ImpactEffectBattleEnum,
    CasterEffectBattleEnum,
    AimTargetEffectBattleEnum,
    MainEffectBattleEnum,
    BackgroundEffectBattleEnum,
    SpecialImpactEffectBattleEnum,
    CutInEffectBattleEnum
}

public enum HeroBattleState
{
    TiedUp,
    Sleep,
    Appear,
    Idle,
    Move,
    Hit,
    Death,
    Cheer,
    Attack,
    Stun
}
