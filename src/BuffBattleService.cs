using System.Collections.Generic;

/// <summary>
/// Rules of the buffs in battle: which control effects a skill state effect brings to the hero it
/// stands on, and how buffs counted in times are used up by the hero's attacks.
/// </summary>
public class BuffBattleService : Service<BuffBattleService>
{
    public BuffBattleService()
    {
    }

    /// <summary>
    /// The immunities an immune state effect gives: the bad statuses of ImmuneBadStatus (ImmuneAll
    /// gives every one), the attacks of ImmuneDamage, or the immunity named by the state type
    /// itself. Confuse and Curse have no control effect, so they give none.
    /// </summary>
    public List<BuffControlEffectType> GetBuffsImmuneControlEffect(MasterSkillStateEffect skillStateEffect)
    {
        var result = new List<BuffControlEffectType>();
        switch (skillStateEffect.StateType)
        {
            case SkillStateType.ImmuneBadStatus:
                if (skillStateEffect.ImmuneBadStatus == ImmuneBadStatus.ImmuneAll)
                {
                    result.Add(BuffControlEffectType.ImmuneAllDebuff);
                    for (var status = ImmuneBadStatus.ImmuneDarkness; status < ImmuneBadStatus.ImmuneAll; status++)
                    {
                        AddImmuneBadStatus(result, status);
                    }
                }
                else
                {
                    AddImmuneBadStatus(result, skillStateEffect.ImmuneBadStatus);
                }
                break;
            case SkillStateType.ImmuneDamage:
                switch (skillStateEffect.ImmuneDamage)
                {
                    case ImmuneDamage.PhysicAtk:
                        result.Add(BuffControlEffectType.ImmunePAtk);
                        break;
                    case ImmuneDamage.MagicAtk:
                        result.Add(BuffControlEffectType.ImmuneMAtk);
                        break;
                    case ImmuneDamage.AllAtk:
                        result.Add(BuffControlEffectType.ImmuneAllAtk);
                        break;
                    case ImmuneDamage.HPAttack:
                        result.Add(BuffControlEffectType.ImmuneHPAtk);
                        break;
                }
                break;
            case SkillStateType.ImmuneReflectDamage:
                result.Add(BuffControlEffectType.ImmuneReflectDamage);
                break;
            case SkillStateType.ImmuneDebuffChangeParameter:
                result.Add(BuffControlEffectType.ImmuneDebuffChangeParameter);
                break;
            case SkillStateType.ImmuneAllDamage:
                result.Add(BuffControlEffectType.ImmuneAllDamage);
                break;
            case SkillStateType.ImmuneNumberDamage:
                result.Add(BuffControlEffectType.ImmuneNumberDamage);
                break;
        }
        return result;
    }

    /// <summary>
    /// The control effects a bad status, buff status or parameter change puts on its hero. A
    /// parameter change raises (buff) or lowers (debuff) physical attack, magic attack or defence;
    /// Atk counts as both attacks. Other parameters have no control effect.
    /// </summary>
    public List<BuffControlEffectType> GetBuffsControlEffect(MasterSkillStateEffect skillStateEffect)
    {
        var result = new List<BuffControlEffectType>();
        switch (skillStateEffect.StateType)
        {
            case SkillStateType.BadStatus:
                switch (skillStateEffect.BadStatusType)
                {
                    case BadStatusType.Darkness: result.Add(BuffControlEffectType.Darkness); break;
                    case BadStatusType.Fear: result.Add(BuffControlEffectType.Fear); break;
                    case BadStatusType.Sleep: result.Add(BuffControlEffectType.Sleep); break;
                    case BadStatusType.Frozen: result.Add(BuffControlEffectType.Frozen); break;
                    case BadStatusType.Tiedup: result.Add(BuffControlEffectType.TiedUp); break;
                    case BadStatusType.Stun: result.Add(BuffControlEffectType.Stun); break;
                    case BadStatusType.Bleeding: result.Add(BuffControlEffectType.Bleed); break;
                    case BadStatusType.Burn: result.Add(BuffControlEffectType.Burn); break;
                    case BadStatusType.Poison: result.Add(BuffControlEffectType.Poison); break;
                }
                break;
            case SkillStateType.BuffStatus:
                switch (skillStateEffect.BuffStatusType)
                {
                    case BuffStatusType.Untargetable: result.Add(BuffControlEffectType.Untargetable); break;
                    case BuffStatusType.Immortal: result.Add(BuffControlEffectType.Immortal); break;
                    case BuffStatusType.InscreaseDamage: result.Add(BuffControlEffectType.InscreaseDamage); break;
                    case BuffStatusType.ReduceDamageIncoming: result.Add(BuffControlEffectType.ReduceDamageIncoming); break;
                    case BuffStatusType.Taunt: result.Add(BuffControlEffectType.Taunt); break;
                    case BuffStatusType.ModifyHealHP: result.Add(BuffControlEffectType.ModifyHealHP); break;
                    case BuffStatusType.ReflectDamage: result.Add(BuffControlEffectType.ReflectDamage); break;
                    case BuffStatusType.ModifyCritical: result.Add(BuffControlEffectType.ModifyCritical); break;
                    case BuffStatusType.ModifyLethal: result.Add(BuffControlEffectType.ModifyLethal); break;
                }
                break;
            case SkillStateType.ChangeParameter:
                var isBuff = skillStateEffect.StateEffectType == BuffType.Buff;
                var parameter = skillStateEffect.ParameterType;
                if (parameter == StateEffectParameterType.PhysicAtk || parameter == StateEffectParameterType.Atk)
                {
                    result.Add(isBuff ? BuffControlEffectType.InscreasePATK : BuffControlEffectType.DescreasePATK);
                }
                if (parameter == StateEffectParameterType.MagicAtk || parameter == StateEffectParameterType.Atk)
                {
                    result.Add(isBuff ? BuffControlEffectType.InscreaseMATK : BuffControlEffectType.DescreaseMATK);
                }
                if (parameter == StateEffectParameterType.Def)
                {
                    result.Add(isBuff ? BuffControlEffectType.InscreaseDEF : BuffControlEffectType.DescreaseDEF);
                }
                break;
        }
        return result;
    }

    /// <summary>
    /// A hero's attack uses up one time of each buff it carries that is counted in times; buffs
    /// used up are taken off the hero (a whole-battle buff never is).
    /// </summary>
    public void CheckBlockTimesWhenAttack(HeroBattleViewModel hero)
    {
        foreach (var buff in hero.ListBuffs)
        {
            if (buff.Master.DurationType == DurationType.Times)
            {
                buff.DescreaseDuration();
            }
        }
        hero.ListBuffs.RemoveAll(x => x.IsExpired);
    }

    private static void AddImmuneBadStatus(List<BuffControlEffectType> result, ImmuneBadStatus status)
    {
        switch (status)
        {
            case ImmuneBadStatus.ImmuneDarkness: result.Add(BuffControlEffectType.ImmuneDarkness); break;
            case ImmuneBadStatus.ImmuneFear: result.Add(BuffControlEffectType.ImmuneFear); break;
            case ImmuneBadStatus.ImmuneSleep: result.Add(BuffControlEffectType.ImmuneSleep); break;
            case ImmuneBadStatus.ImmuneFrozen: result.Add(BuffControlEffectType.ImmuneFrozen); break;
            case ImmuneBadStatus.ImmuneTiedup: result.Add(BuffControlEffectType.ImmuneTiedup); break;
            case ImmuneBadStatus.ImmuneStun: result.Add(BuffControlEffectType.ImmuneStun); break;
            case ImmuneBadStatus.ImmuneBleeding: result.Add(BuffControlEffectType.ImmuneBleeding); break;
            case ImmuneBadStatus.ImmuneBurn: result.Add(BuffControlEffectType.ImmuneBurn); break;
            case ImmuneBadStatus.ImmunePoison: result.Add(BuffControlEffectType.ImmunePoison); break;
        }
    }
}
