/*
 * Describes an arena opponent: their deck, formations, player info, owned heroes and equipment,
 * plus four float assist values for attack, HP, speed and defense.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyPVP : BaseModel
{
    public UserDeck OpponentDeck { get; set; }
    public List<UserFormation> OpponentFormation { get; set; }
    public UserPlayerArena OpponentInfo { get; set; }
    public List<UserHero> HeroList { get; set; }
    public List<UserEquip> EquipList { get; set; }

    public float AssistAtk { get; set; }
    public float AssistHp { get; set; }
    public float AssistSpd { get; set; }
    public float AssistDef { get; set; }
}
