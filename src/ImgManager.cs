/*
 * Enums for character placement and for buffs: control and immunity effects, status effects,
 * shield types, buff or debuff, and effect depth.
 */
using UnityEngine;

public enum CharacterPosition
{
    None,
    Left,
    Right
}

public enum BuffControlEffectType
{
	/// <summary>
	/// Only None and Darkness have explicit values; each later member is one more than the one
	/// before, so Fear is 2, Silence 3 and Untargetable 11.
	/// </summary>
	None = 0,
	Darkness = 1,
	Fear,
	Silence,
	Frozen,
	Stun,
	Bleed,
	Burn,
	Chill,
	Death,
	Poison,
	Untargetable,
	Immortal,
	ImmuneAllAtk,
	ImmuneAllDebuff,
    ImmunePAtk,
    ImmuneMAtk,
    ImmuneHPAtk,
    ImmuneDarkness,
    ImmuneFear,
    ImmuneTiedup,
    ImmuneSleep,
    ImmuneFrozen,
    ImmuneSilence,
    ImmuneStun,
    ImmuneBurn,
    ImmuneChill,
    ImmuneDeath,
    ImmunePoison,
    ImmuneBleeding,
    ImmuneTaunt,
    InscreasePATK,
    InscreaseMATK,
    InscreaseDEF,
    InscreaseDamage,
    DescreasePATK,
    DescreaseMATK,
    DescreaseDEF,
    ReduceDamageIncoming,
    Sleep,
    TiedUp,
    Taunt,
    ModifyHealHP,
    ReflectDamage,
    ModifyCritical,
    ModifyLethal,
    ImmuneReflectDamage,
    ImmuneDebuffChangeParameter,
    ImmuneAllDamage,
    ImmuneNumberDamage
}

/// <summary>
/// Shares some names with BuffControlEffectType but not their numbers: Untargetable is 1 here and
/// 11 there, so casting an int between the two enums changes the meaning.
/// </summary>
public enum BuffStatusType
{
    None = 0,
    Untargetable = 1,
    Immortal = 2,
    InscreaseDamage = 3,
    ReduceDamageIncoming = 4,
    Taunt = 5,
    ModifyHealHP = 6,
    ReflectDamage = 7,
    ModifyCritical = 8,
    ModifyLethal = 9
}

/// <summary>
/// The shield types are numbered 0 and 1 explicitly.
/// </summary>
public enum BuffShieldType
{
	PAtk = 0,
	MAtk = 1
}

public enum BuffType
{
    Buff,
    Debuff
}

public enum BuffEffectZ
{
    Normal,
    Back,
    Front
}
