/*
 * Holds one skill action's parameters: the stat or status it affects, chances, bonuses, summons
 * and reborn options. Its only logic is ListStateEffect. On first read that property turns the
 * StateEffects id list into MasterSkillStateEffect objects through DataService, and it keeps the
 * list until ResetCache drops it.
 */
using System.Collections.Generic;

public class MasterSkillAction : MasterModel
{
    public MasterSkillAction()
    {
    }

    public string Name { get; private set; }

    public string Description { get; private set; }

    public SkillActionEnum SkillActionEnum { get; private set; }

    public SkillActionDefine SkillActionType { get; private set; }

    public SkillRebornType SkillRebornType { get; private set; }

    public RemoveType SkillRemoveType { get; private set; }

    public StatType StatType { get; private set; }

    public StatValueType StatValueType { get; private set; }

    public ObjectiveParameter ObjectiveParameter { get; private set; }

    public List<long> StateEffects { get; private set; }

    public BuffType StateEffectType { get; private set; }

    public BadStatusType RemoveBadStatusType { get; private set; }

    public SkillRebornOption RebornOption { get; private set; }

    public float IgnoreDefChance { get; private set; }

    public float IgnoreImmuneDamageChance { get; private set; }

    public float UseCriticalChance { get; private set; }

    public ModifyValueByChance LifeSteal { get; private set; }

    public ModifyValueByChance DamageBonus { get; private set; }

    public ModifyValueByChance SpeedAttackBonus { get; private set; }

    public int StatValue { get; private set; }

    public bool IsDamageDefault { get; private set; }

    public int DamageDefault { get; private set; }

    public ConditionDamageDefault ConditionDamageDefault { get; private set; }

    public BadStatusType BadStatusType { get; private set; }

    public HeroType HeroType { get; private set; }

    public List<long> HeroesEnemyId { get; private set; }

    public List<long> HeroesId { get; private set; }

    public ModifyValueByChance TargetBonus { get; private set; }

    public int TimesBonus { get; private set; }

    public int HeroRebornInheritValue { get; private set; }

    public MasterHeroSummon RebornHeroChange { get; private set; }

    public List<MasterHeroSummon> HeroSummons { get; private set; }

    public int TimeHeroSummonExist { get; private set; }

    /// <summary>
    /// The only property here with a public setter; the rest can be set only inside the type or
    /// through reflection.
    /// </summary>
    public AttackParameterType AttackParameterType { get; set; }

    public long EffectRebornId { get; private set; }

    public float TimeToFinishEffectReborn { get; private set; }

    public long BuffRebornFuryId { get; private set; }
    /// <summary>
    /// Resolved form of StateEffects, built on demand; null means it has not been built yet.
    /// </summary>
    private List<MasterSkillStateEffect> _listStateEffect;


    public override void ResetCache()
    {
        base.ResetCache();
        _listStateEffect = null;
    }

    /// <summary>
    /// Adds every result of Get in StateEffects order without filtering, so the count always equals
    /// that of StateEffects. Example: StateEffects [5, 9] gives two lookups and a two-item list.
    /// Later reads return that same list object until ResetCache, so any change a caller makes to
    /// it persists.
    /// </summary>
    public List<MasterSkillStateEffect> ListStateEffect
    {
        get
        {
            if (_listStateEffect == null)
            {
                _listStateEffect = new List<MasterSkillStateEffect>();
                foreach (var item in StateEffects)
                {
                    _listStateEffect.Add(DataService<long, MasterData>.Instance.Get<MasterSkillStateEffect>(item));
                }
            }

            return _listStateEffect;
        }
    }
}
