/*
 * Holds the state of one skill icon in battle: hero type, skill identity, cooldown and tick
 * timing, global cooldown view values, passive and use flags, position and removal state; it has
 * no logic, and SkillBattleIconManagerViewModel fills some fields when creating an icon.
 */
using System;
using Object = UnityEngine.Object;
using Vector3 = UnityEngine.Vector3;

public class SkillBattleIconViewModel : SkillBattleIconViewModelBase
{
    //------------------------PROPERTIES------------------------
    public HeroType HeroType { get; set; }
    public String SkillName { get; set; }
    public long SkillId;
    public float SkillCD { get; set; }
    public int Tick { get; set; }
    public float TickInterval { get; set; }
    public float CurrentCDView { get; set; }
    public float GlobalCDTeam1View { get; set; }
    public bool IsGlobalCDFirst { get; set; }
    public bool IsPassiveSkill = false;
    public bool IsUse { get; set; }
    public Vector3 Position { get; set; }
    public bool IsRemoved { get; set; }
}
