/*
 * Describes a hero summon: owner, master summon record, slot index and anchor point, power
 * percentage, the hero being replaced, summon view model, and flags for continuation, forever
 * existence, passive on death and illusion.
 */
using Core.MVVM;
using UnityEngine;

public class SummonHeroCommand : ICommand
{
    private int _TotalTurnExist;
    public HeroBattleViewModel HeroIsReplaced {get;set;}
    public int PercentPower {get;set;}
    public LeaderBattleViewModel Owner {get;set;}
    public MasterHeroSummon MasterHeroSummon {get;set;}
    public Vector3 AnchorPoint { get; set; }
    public int SlotIndex { get; set; }
    public bool CanContinue { get; set; }
    public bool IsExsitedForever { get; set; }
    public bool CanUsePassiveWhenDeath { get; set; }
    public bool IsSummonIllusion { get; set; }
    public HeroBattleSummonViewModel HeroBattleSummon { get; set; }
}
