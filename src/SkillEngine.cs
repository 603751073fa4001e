/*
 * Chooses battle targets for active, passive and sub skills and runs their actions and state
 * effects against those targets. Target selection starts from a SelectTarget built from the
 * skill's master data, splits by battle kind, then narrows candidates in order: by camp and
 * liveness, by the skill's conditions (with Largest/Smallest conditions used for sorting), and
 * finally by how many targets the skill takes. Skill execution rolls each configured action
 * against its rate plus the battle's SkillRate, then sends plain actions to a handler keyed by
 * action type and turns state effects into SkillOutputData passed to the caller's callback. Many
 * steps read the shared battle view model through BattleManager.Instance, so a battle must be set
 * up before any of these methods run.
 */
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// One shared instance is reached through Instance; its handler tables are filled once in the
/// constructor and only read afterwards.
/// </summary>
public class SkillEngine : ISkillEngine
{
    private static SkillEngine _instance;
    /// <summary>
    /// Maps each plain action type to its handler; HandleSkillAction indexes this directly, so an
    /// action type with no entry here throws KeyNotFoundException.
    /// </summary>
    private Dictionary<SkillActionDefine, SkillActionHandler> commonActionHandlers;
    /// <summary>
    /// Maps each state type to its handler; HandleStateEffect indexes this directly, so a state
    /// type with no entry throws KeyNotFoundException.
    /// </summary>
    private Dictionary<SkillStateType, SkillActionHandler> stateHandlers;

    public SkillEngine()
    {
        // One handler object per action type, shared by every skill that uses that action.
        commonActionHandlers = new Dictionary<SkillActionDefine, SkillActionHandler>()
        {{SkillActionDefine.Attack, new AttackActionHandler()},
        {SkillActionDefine.Heal, new HealActionHandler()},
        {SkillActionDefine.Reborn, new RebornActionHandler()},
        {SkillActionDefine.Summon, new SummonActionHandler()},
        {SkillActionDefine.Remove, new RemoveActionHandler()},
        {SkillActionDefine.ChangeStateEffectDuration, new ChangeStateEffectDurationActionHandler()},
        {SkillActionDefine.ModifyCooldownTime, new ModifyCooldownTimeActionHandler()},
        {SkillActionDefine.SummonIllusion, new SummonIllusionActionHandler()},
        {SkillActionDefine.ChangeFormation, new ChangeFormationActionHandler()}};

        // One handler object per state type, called through ExecuteStateEffect rather than
        // Execute.
        stateHandlers = new Dictionary<SkillStateType, SkillActionHandler>()
        {{SkillStateType.BadStatus, new BadStatusHandler()},
        {SkillStateType.BuffStatus, new BuffStatusHandler()},
        {SkillStateType.ChangeParameter, new ChangeParameterHandler()},
        {SkillStateType.ImmuneBadStatus, new ImmuneBadStatusHandler()},
        {SkillStateType.ImmuneDamage, new ImmuneDamageHandler()},
        {SkillStateType.ChangeSkill, new ChangeSkillHandler()},
        {SkillStateType.ImmuneReflectDamage, new ImmuneReflectDamageHandler()},
        {SkillStateType.ImmuneDebuffChangeParameter, new ImmuneDebuffChangeParameterHandler()},
        {SkillStateType.ImmuneNumberDamage, new ImmuneNumberDamageHandler()},
        {SkillStateType.ImmuneAllDamage, new ImmuneAllDamageHandler()}};
    }
    /// <summary>
    /// Builds the instance on first read and returns the same object on later reads.
    /// </summary>
    public static SkillEngine Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SkillEngine();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Returns whether one target meets one master condition; the caster parameter is not read.
    /// Condition types other than the three handled below, and compare types other than the five
    /// listed, leave the result true.
    /// </summary>
    private bool CheckCondition(LeaderBattleViewModel caster, MasterSkillCondition condition, HeroBattleViewModel target)
    {
        var valid = true;
        if (condition.SkillConditionType == SkillConditionType.HeroParameter)
        {
            if (condition.StatType != StatType.None)
            {
                var value = SkillHelper.GetStatValue(target, condition.StatType);
                // For CurrentHP the ceiling is MaxHP, so the percent case below can turn current
                // HP into a share of max HP.
                var maxvalue = 1;
                if (condition.StatType == StatType.CurrentHP)
                {
                    maxvalue = SkillHelper.GetStatValue(target, StatType.MaxHP);
                }
                else
                {
                    maxvalue = SkillHelper.GetStatValue(target, condition.StatType);
                }

                // A stat read of -1 for the ceiling makes the condition fail outright instead of
                // being compared.
                if (maxvalue == -1)
                {
                    return false;
                }

                // Only CurrentHP can be tested as a percent; other stats are always compared as
                // raw values.
                if (condition.StatType == StatType.CurrentHP)
                {
                    switch (condition.StatValueType)
                    {
                        case StatValueType.Unit:
                            break;
                        case StatValueType.Percent:
                            // Example: 350 current HP of 1000 max gives 350*100/1000 = 35,
                            // compared against a Value of 35 meaning 35 percent. A ceiling of zero
                            // or less is replaced by 1 to avoid dividing by zero.
                            value = (value * 100) / (maxvalue <= 0 ? 1 : maxvalue);
                            break;
                    }
                }

                // Largest and Smallest have no case here and leave valid true;
                // FilterTargetWithCondition skips them before calling this method and uses them
                // for sorting instead.
                switch (condition.SkillCompareType)
                {
                    case SkillCompareType.Greater:
                        valid = value > condition.Value;
                        break;
                    case SkillCompareType.GreaterOrEqual:
                        valid = value >= condition.Value;
                        break;
                    case SkillCompareType.Equal:
                        valid = value == condition.Value;
                        break;
                    case SkillCompareType.Smaller:
                        valid = value < condition.Value;
                        break;
                    case SkillCompareType.SmallerOrEqual:
                        valid = value <= condition.Value;
                        break;
                }
            }
        }
        else if (condition.SkillConditionType == SkillConditionType.HeroType)
        {
            // Only heroes of type UserHero can pass a hero-type condition; any other hero object
            // fails it.
            var hero = target.Hero as UserHero;
            if (hero == null) return false;
            // A category id of 0 accepts any category; otherwise the hero's master categories must
            // contain it.
            valid = condition.HeroCategoryId == 0 ||
                    hero.MasterHero.Categories.Contains(condition.HeroCategoryId);
            if (valid)
            {
                // HeroType.None accepts any type; otherwise the master type must match exactly.
                // Both the category and type tests must pass.
                valid = condition.HeroType == HeroType.None || (condition.HeroType != HeroType.None &&
                                                                 target.Hero.Master.Type ==
                                                                 condition.HeroType);
            }
        }
        else if (condition.SkillConditionType == SkillConditionType.Formation)
        {
            // Illusions and summoned friends never satisfy a formation condition, whatever their
            // slot.
            var heroBattleSummoned = target as HeroBattleSummonViewModel;
            if (heroBattleSummoned != null && heroBattleSummoned.IsSummonIllusion)
            {
                return false;
            }

            if (target.IsSummonFriend) return false;
            valid = false;
            // The formation must exist and must not be of the Common type; then a defence slot
            // matches FrontLine and any other slot matches BackLine.
            if (!target.IsSummonFriend
                && target.UserFormation != null && target.UserFormation.MasterFormation.Type != FormationType.Common)
            {
                if (target.IsDefSlot && condition.FormationLineType == FormationLineType.FrontLine)
                {
                    valid = true;
                }
                else if (!target.IsDefSlot && condition.FormationLineType == FormationLineType.BackLine)
                {
                    valid = true;
                }
            }
        }

        return valid;
    }

    /// <summary>
    /// Builds target selection input from an active skill's component; isPickPanel only changes the
    /// Panel case in the multi-player boss battle.
    /// </summary>
    public List<HeroBattleViewModel> GetTargetSkillActive(LeaderBattleViewModel caster,
        SkillBattle skillBattle, bool isPickPanel = false)
    {
        var selectTarget = new SelectTarget();
        selectTarget.SkillDataDetail = skillBattle.SkillDataDetail;
        selectTarget.IsPickForPanel = isPickPanel;
        selectTarget.MasterTargetConditions = skillBattle.MasterSkill.SkillComponent.MasterTargetConditions;
        selectTarget.SkillNumberTarget = skillBattle.MasterSkill.SkillComponent.SkillNumberTarget;
        selectTarget.TargetSelectionType = skillBattle.MasterSkill.SkillComponent.TargetSelectionType;
        return GetTarget(caster, selectTarget);
    }
    
    /// <summary>
    /// Same as the active version but reads conditions, target count and selection type straight
    /// from the passive master skill; IsPickForPanel keeps its default.
    /// </summary>
    public List<HeroBattleViewModel> GetTargetSkillPassive(LeaderBattleViewModel caster, SkillBattlePassive skillBattlePassive)
    {
        var selectTarget = new SelectTarget();
        selectTarget.SkillDataDetail = skillBattlePassive.SkillDataDetail;
        selectTarget.MasterTargetConditions = skillBattlePassive.MasterSkill.MasterTargetConditions;
        selectTarget.SkillNumberTarget = skillBattlePassive.MasterSkill.SkillNumberTarget;
        selectTarget.TargetSelectionType = skillBattlePassive.MasterSkill.TargetSelectionType;
        return GetTarget(caster, selectTarget);
    }

    /// <summary>
    /// Picks the multi-player path when the current battle is a realtime special boss battle, and
    /// the normal path for every other battle.
    /// </summary>
    private List<HeroBattleViewModel> GetTarget(LeaderBattleViewModel caster, SelectTarget selectTarget)
    {
        if (BattleManager.Instance.battleViewModel is BattleSpecialBossRealtimeViewModel)
        {
            return GetTargetBattleMulti(caster, selectTarget);
        }

        return GetTargetBattleNormal(caster, selectTarget);
    }

    /// <summary>
    /// Self and MasterTarget are resolved here; every other selection type goes through
    /// GetTargetBasic.
    /// </summary>
    private List<HeroBattleViewModel> GetTargetBattleNormal(LeaderBattleViewModel caster, SelectTarget selectTarget)
    {
        var listTarget = new List<HeroBattleViewModel>();
        var targets = new List<HeroBattleViewModel>();
        switch (selectTarget.TargetSelectionType)
        {
            case TargetSelectionType.Self:
                // Because && binds tighter than ||, this keeps heroes whose dead state matches the
                // skill's reborn flag and that have no HeroChild, or every hero when the skill
                // summons an illusion. Example: a reborn skill keeps dead heroes without a child;
                // a heal skill keeps living ones. No target-count limit is applied to Self.
                listTarget.AddRange(
                    caster.GetAllHeroes().Where(
                        x => x.IsDead == selectTarget.SkillDataDetail.IsSkillReborn && x.HeroChild == null ||
                             selectTarget.SkillDataDetail.IsSkillSummonIllusion));

                targets.AddRange(FilterTargetWithCondition(caster, selectTarget, listTarget));
                break;
            // MasterTarget reuses the caster's current Targets as they are, with no condition or
            // count filter; a null or empty list gives an empty result.
            case TargetSelectionType.MasterTarget:
                if (caster.Targets == null || caster.Targets.Count == 0)
                {
                    targets = new List<HeroBattleViewModel>();
                }
                else
                {
                    targets.AddRange(caster.Targets);
                }

                break;
            default:
                targets = GetTargetBasic(caster, selectTarget);
                break;
        }

        return targets;
    }

    /// <summary>
    /// Variant for the realtime boss battle, where teams of players exist alongside the caster's
    /// own heroes.
    /// </summary>
    private List<HeroBattleViewModel> GetTargetBattleMulti(LeaderBattleViewModel caster, SelectTarget selectTarget)
    {
        var listTarget = new List<HeroBattleViewModel>();
        var targets = new List<HeroBattleViewModel>();
        var battleMulti = (BattleSpecialBossRealtimeViewModel)BattleManager.Instance.battleViewModel;

        switch (selectTarget.TargetSelectionType)
        {
            case TargetSelectionType.Self:
                // Unlike the normal Self case, heroes here must also be usable and selectable, and
                // the HeroChild and illusion tests do not apply.
                listTarget.AddRange(
                    caster.GetAllHeroes().Where(
                        x => x.IsDead == selectTarget.SkillDataDetail.IsSkillReborn && x.CanUse && x.CanSelect));
                targets.AddRange(FilterTargetWithCondition(caster, selectTarget, listTarget));
                break;
            case TargetSelectionType.Panel:
                // Teams are chosen by whether their dead state matches the skill's reborn flag, so
                // a reborn skill looks at dead teams.
                var listTeamDead = battleMulti.TeamPlayers.Where(x => x.IsDead == selectTarget.SkillDataDetail.IsSkillReborn).ToList();
                var listTeamTotal = new List<TeamBattlePlayerViewModel>();
                listTeamTotal.AddRange(listTeamDead);
                // When picking for the panel, every matching hero of every chosen team is returned
                // without any count limit.
                if (selectTarget.IsPickForPanel)
                {
                    foreach (var teamPlayerBattleViewModel in listTeamTotal)
                    {
                        targets.AddRange(
                            teamPlayerBattleViewModel.GetAllHeroes()
                                .Where(
                                    x =>
                                        x.IsDead == selectTarget.SkillDataDetail.IsSkillReborn && x.CanUse &&
                                        x.CanSelect));
                    }
                }
                else
                {
                    listTeamTotal = FilterTeamTargetWithNumberTarget(listTeamTotal, selectTarget);
                    foreach (var teamPlayerBattleViewModel in listTeamTotal)
                    {
                        targets.AddRange(
                            teamPlayerBattleViewModel.GetAllHeroes()
                                .Where(
                                    x =>
                                        x.IsDead == selectTarget.SkillDataDetail.IsSkillReborn && x.CanUse &&
                                        x.CanSelect));
                    }
                }


                break;
            case TargetSelectionType.HeroInPanel:
                break;
            // Same as the normal battle: the caster's current Targets are copied unchanged.
            case TargetSelectionType.MasterTarget:
                if (caster.Targets == null || caster.Targets.Count == 0)
                {
                    targets = new List<HeroBattleViewModel>();
                }
                else
                {
                    targets.AddRange(caster.Targets);
                }

                break;
            default:
                targets = GetTargetBasic(caster, selectTarget);
                break;
        }

        return targets;
    }

    /// <summary>
    /// Three stages in fixed order: camp and liveness, then conditions (which may also sort and set
    /// StatTypeForSort), then the count limit, which relies on that sort order and on
    /// StatTypeForSort.
    /// </summary>
    private List<HeroBattleViewModel> GetTargetBasic(LeaderBattleViewModel caster, SelectTarget selectTarget)
    {
        var targets = new List<HeroBattleViewModel>();
        var targetStep1 = new List<HeroBattleViewModel>();
        var targetStep2 = new List<HeroBattleViewModel>();
        targetStep1 = FilterTargetWithSelectionType(caster, selectTarget);
        targetStep2.AddRange(FilterTargetWithCondition(caster, selectTarget, targetStep1));
        targets = FilterTargetWithNumberTarget(targetStep2, selectTarget);
        return targets;
    }

    /// <summary>
    /// Returns the targets that pass every non-sorting condition, clears them all when a hero-type
    /// count check fails, then orders them by any Largest/Smallest conditions. With no conditions,
    /// the input list itself is returned unchanged.
    /// </summary>
    private List<HeroBattleViewModel> FilterTargetWithCondition(LeaderBattleViewModel caster,
        SelectTarget selectTarget, List<HeroBattleViewModel> targets)
    {
        var listTargetResult = new List<HeroBattleViewModel>();
        if (selectTarget.MasterTargetConditions == null || selectTarget.MasterTargetConditions.Count <= 0)
        {
            return targets;
        }
        //Phải loại ra các thằng nào dùng tính năng Lowest hoặc Largest

        var ListMasterSkillConditionNotCheck = new List<MasterSkillCondition>();

        // Largest and Smallest conditions are gathered here so they can drive sorting after
        // filtering instead of being checked per target.
        foreach (var masterConditionSkill in selectTarget.MasterTargetConditions)
        {
            if (masterConditionSkill.SkillCompareType == SkillCompareType.Largest ||
                masterConditionSkill.SkillCompareType == SkillCompareType.Smallest)
            {
                ListMasterSkillConditionNotCheck.Add(masterConditionSkill);
            }
        }

        // Collects hero-type conditions as they are met in the loop below; they are later used to
        // check how many targets passed in total.
        var listMasterSkillCondition = new List<MasterSkillCondition>();
        foreach (var target in targets)
        {
            var valid = true;
            // Checking stops at the first failed condition, so a hero-type condition listed after
            // a failing one is not collected for that target. The same condition can be collected
            // once per target, and repeating its count check gives the same answer.
            foreach (var masterConditionSkill in selectTarget.MasterTargetConditions)
            {
                if (masterConditionSkill.SkillCompareType == SkillCompareType.Largest ||
                    masterConditionSkill.SkillCompareType == SkillCompareType.Smallest)
                {
                    continue;
                }
                if (masterConditionSkill.SkillConditionType == SkillConditionType.HeroType)
                {
                    listMasterSkillCondition.Add(masterConditionSkill);
                }

                if (!CheckCondition(caster, masterConditionSkill, target))
                {
                    valid = false;
                    break;
                }
            }

            if (valid)
            {
                listTargetResult.Add(target);
            }
        }

        // Hero-type conditions also act on the size of the passing set. Example: Value 2 with
        // GreaterOrEqual keeps 3 passing heroes but clears the list when only 1 passes.
        int lengthListTargetResult = listTargetResult.Count;

        // One failed count check empties the whole result and stops further checks.
        if (listMasterSkillCondition.Count > 0 && lengthListTargetResult > 0)
        {
            for (int i = 0; i < listMasterSkillCondition.Count; i++)
            {
                MasterSkillCondition masterCondition = listMasterSkillCondition[i];
                var valid = true;
                switch (masterCondition.SkillCompareType)
                {
                    case SkillCompareType.Greater:
                        valid = lengthListTargetResult > masterCondition.Value;
                        break;
                    case SkillCompareType.GreaterOrEqual:
                        valid = lengthListTargetResult >= masterCondition.Value;
                        break;
                    case SkillCompareType.Equal:
                        valid = lengthListTargetResult == masterCondition.Value;
                        break;
                    case SkillCompareType.Smaller:
                        valid = lengthListTargetResult < masterCondition.Value;
                        break;
                    case SkillCompareType.SmallerOrEqual:
                        valid = lengthListTargetResult <= masterCondition.Value;
                        break;
                }

                if (valid == false)
                {
                    listTargetResult.Clear();
                    break;
                }
            }
        }
        
        // An empty result returns early, so StatTypeForSort keeps whatever value it had before
        // this call.
        if (listTargetResult.Count == 0)
        {
            return listTargetResult;
        }

        // Reset so that only a Largest/Smallest condition with a real stat in this call can set
        // the sort stat read later by GetTargetRandomByNumber.
        selectTarget.StatTypeForSort = StatType.None;
        for (int i = 0; i < ListMasterSkillConditionNotCheck.Count; i++)
        {
            var conditionToSort = ListMasterSkillConditionNotCheck[i];
            // The multiplier flips the comparison: 1 sorts ascending for Smallest, -1 sorts
            // descending for Largest. Several sort conditions each re-sort the whole list, and the
            // last one with a stat also sets StatTypeForSort.
            var bonus = 1;

            if (conditionToSort.SkillCompareType == SkillCompareType.Smallest)
            {
                bonus = 1;
            }
            else
            {
                bonus = -1;
            }
            if (conditionToSort.StatType != StatType.None)
            {
                selectTarget.StatTypeForSort = conditionToSort.StatType;
                // Atk and Damage both compare GetDamage; the other stats read the matching
                // HeroStatsInfo field or getter.
                listTargetResult.Sort((x, y) =>
                {
                    switch (conditionToSort.StatType)
                    {
                        case StatType.BlockRate:
                            return x.HeroStatsInfo.BlockPercent.CompareTo(y.HeroStatsInfo.BlockPercent) *
                                   bonus;
                        case StatType.CounterRate:
                            return x.HeroStatsInfo.CounterPercent.CompareTo(
                                y.HeroStatsInfo.CounterPercent) * bonus;
                        case StatType.CriticalRate:
                            return x.HeroStatsInfo.CritPercent.CompareTo(y.HeroStatsInfo.CritPercent) * bonus;
                        case StatType.CurrentHP:
                            return x.CurrentHP.CompareTo(y.CurrentHP) * bonus;
                        case StatType.Atk:
                            return x.GetDamage().CompareTo(y.GetDamage()) * bonus;
                        case StatType.Damage:
                            return x.GetDamage().CompareTo(y.GetDamage()) * bonus;
                        case StatType.Def:
                            return x.GetTotalDef().CompareTo(y.GetTotalDef()) * bonus;
                        case StatType.LethalRate:
                            return x.HeroStatsInfo.LethalPercent.CompareTo(y.HeroStatsInfo.LethalPercent) *
                                   bonus;
                        case StatType.MagicAtk:
                            return x.GetMagicAtk().CompareTo(y.GetMagicAtk()) * bonus;
                        case StatType.MaxHP:
                            return x.HeroStatsInfo.Hp.CompareTo(y.HeroStatsInfo.Hp) * bonus;
                        case StatType.PhysicAtk:
                            return x.GetPhysicAtk().CompareTo(y.GetPhysicAtk()) * bonus;
                        case StatType.Speed:
                            return x.HeroStatsInfo.Spd.CompareTo(y.HeroStatsInfo.Spd) * bonus;
                        case StatType.SpeedAttackRate:
                            return x.HeroStatsInfo.SpeedAttackPercent.CompareTo(
                                y.HeroStatsInfo.SpeedAttackPercent) * bonus;
                        default:
                            return -1;
                    }
                });
            }

            // After sorting by MagicAtk, Physic heroes are moved to the end; after sorting by
            // PhysicAtk, Magic heroes are. Example: sorted [P1, M1, P2, M2] for MagicAtk becomes
            // [M1, M2, P1, P2].
            if (conditionToSort.SkillCompareType == SkillCompareType.Smallest ||
                conditionToSort.SkillCompareType == SkillCompareType.Largest)
            {
                if (conditionToSort.StatType == StatType.MagicAtk || conditionToSort.StatType == StatType.PhysicAtk)
                {
                    var listHeroBattleViewModels = new List<HeroBattleViewModel>();
                    // Removing at index j shifts later items down, so j is decremented to check
                    // the item that moved into its place; the moved heroes keep their relative
                    // order.
                    for (int j = 0; j < listTargetResult.Count; j++)
                    {
                        var hero = listTargetResult[j];
                        if (conditionToSort.StatType == StatType.MagicAtk)
                        {
                            if (hero.GetSubType() == HeroSubType.Physic)
                            {
                                listTargetResult.Remove(hero);
                                listHeroBattleViewModels.Add(hero);
                                j--;
                            }
                        }
                        else
                        {
                            if (hero.GetSubType() == HeroSubType.Magic)
                            {
                                listTargetResult.Remove(hero);
                                listHeroBattleViewModels.Add(hero);
                                j--;
                            }
                        }
                    }

                    listTargetResult.AddRange(listHeroBattleViewModels);
                }
            }
        }
        
        return listTargetResult;
    }

    /// <summary>
    /// Gathers candidate heroes from the caster's side, the enemy side, or both, keeping only those
    /// whose dead state matches the skill's reborn flag and that are usable and selectable.
    /// </summary>
    private List<HeroBattleViewModel> FilterTargetWithSelectionType(LeaderBattleViewModel caster,
        SelectTarget selectTarget)
    {
        var result = new List<HeroBattleViewModel>();
        var heroBattleViewModels = BattleManager.Instance.battleViewModel.Heroes;
        var heroBattleViewModelsEnemy = BattleManager.Instance.battleViewModel.HeroesEnemy;
        // 1 means the caster's own heroes, -1 the enemies, and any other value both lists, own
        // heroes first.
        var camp = caster.TargetCamp(selectTarget.TargetSelectionType);
        Func<HeroBattleViewModel, bool> funcTarget = hero => hero.IsDead == selectTarget.SkillDataDetail.IsSkillReborn && hero.CanUse && hero.CanSelect;
        if (camp == 1)
        {
            result.AddRange(
                    heroBattleViewModels
                        .Where(funcTarget));
        }
        else if (camp == -1)
        {
            result.AddRange(
                    heroBattleViewModelsEnemy
                        .Where(funcTarget));
        }
        else
        {
            result.AddRange(
                    heroBattleViewModels
                        .Where(funcTarget));

            result.AddRange(
                    heroBattleViewModelsEnemy
                        .Where(funcTarget));
        }

        return result;
    }


    /// <summary>
    /// Loc cho muc tieu qua number Target
    /// </summary>
    private List<HeroBattleViewModel> FilterTargetWithNumberTarget(List<HeroBattleViewModel> listTargets,
        SelectTarget selectTarget)
    {
        // An empty input returns a new empty list without touching selectTarget.
        if (listTargets.Count == 0)
        {
            return new List<HeroBattleViewModel>();
        }

        var listTargetFinal = new List<HeroBattleViewModel>();
        // None and All both pass the full count, so every candidate that survives the frozen
        // filter is returned; a target count value with no case here yields an empty list.
        switch (selectTarget.SkillNumberTarget)
        {
            case SkillNumberTarget.None:
                listTargetFinal.AddRange(GetTargetRandomByNumber(listTargets, listTargets.Count, selectTarget));
                break;
            case SkillNumberTarget.All:
                listTargetFinal.AddRange(GetTargetRandomByNumber(listTargets, listTargets.Count, selectTarget));
                break;
            case SkillNumberTarget.One:
                listTargetFinal.AddRange(GetTargetRandomByNumber(listTargets, 1, selectTarget));
                break;
            case SkillNumberTarget.Two:
                listTargetFinal.AddRange(GetTargetRandomByNumber(listTargets, 2, selectTarget));
                break;
            case SkillNumberTarget.Three:
                listTargetFinal.AddRange(GetTargetRandomByNumber(listTargets, 3, selectTarget));
                break;
            case SkillNumberTarget.Four:
                listTargetFinal.AddRange(GetTargetRandomByNumber(listTargets, 4, selectTarget));
                break;
        }

        return listTargetFinal;
    }

    private List<TeamBattlePlayerViewModel> FilterTeamTargetWithNumberTarget(List<TeamBattlePlayerViewModel> listTargets,
        SelectTarget selectTarget)
    {
        List<TeamBattlePlayerViewModel> listTargetFinal = new List<TeamBattlePlayerViewModel>();

        return listTargetFinal;
    }

    /// <summary>
    /// Trims the candidates to num targets, but also removes frozen heroes from the caller's list
    /// in place and may ignore num for remove-type buff skills. Reads StatTypeForSort, so
    /// FilterTargetWithCondition must run first on the same SelectTarget.
    /// </summary>
    private List<HeroBattleViewModel> GetTargetRandomByNumber(List<HeroBattleViewModel> listTarget, int num,
        SelectTarget selecTarget)
    {
        var targets = new List<HeroBattleViewModel>();
        // SkillsAction holds only the actions CheckActionIsBuff recorded, which include Remove
        // actions.
        bool IsRemove = selecTarget.SkillDataDetail.SkillsAction.Any(x => x.SkillActionType == SkillActionDefine.Remove);
        // Frozen heroes are dropped unless the skill has a Remove action; the i-- keeps the index
        // on the item that shifted into the removed slot.
        for (int i = 0; i < listTarget.Count; i++)
        {
            var targetFreeze = listTarget[i];
            if (!IsRemove && BattleViewModel.HaveBuffAffects(targetFreeze.BuffsEffect, BuffControlEffectType.Frozen))
            {
                listTarget.RemoveAt(i--);
            }
        }
        // A pure buff skill with a Remove action returns every candidate that has something the
        // action could remove, with no limit of num. A hero is added at most once because the
        // inner loop breaks on the first matching action.
        if (selecTarget.SkillDataDetail.IsSkillBuff && !selecTarget.SkillDataDetail.IsSkillHeal &&
            !selecTarget.SkillDataDetail.IsSkillAttack && !selecTarget.SkillDataDetail.IsSkillSummonIllusion && selecTarget.SkillDataDetail.SkillsAction.Count > 0 && IsRemove)
        {
            for (int j = 0; j < listTarget.Count; j++)
            {
                var hero = listTarget[j];
                for (var i = 0; i < selecTarget.SkillDataDetail.SkillsAction.Count; i++)
                {
                    var actionRemove = selecTarget.SkillDataDetail.SkillsAction[i];
                    if (actionRemove.SkillRemoveType == RemoveType.Debuff)
                    {
                        if (hero.ListBuffs.Any(
                            x => x.IsNeverRemoved == false && x.Master.StateEffectType == BuffType.Debuff))
                        {
                            targets.Add(hero);
                            break;
                        }
                    }
                    else if (actionRemove.SkillRemoveType == RemoveType.BadStatus)
                    {
                        if (hero.ListBuffs.Any(
                            x => x.IsNeverRemoved == false && x.Master.StateType == SkillStateType.BadStatus &&
                            (x.Master.BadStatusType == BadStatusType.All || x.Master.BadStatusType == actionRemove.RemoveBadStatusType)))
                        {
                            targets.Add(hero);
                            break;
                        }
                    }
                    else if (actionRemove.SkillRemoveType == RemoveType.Buff)
                    {
                        // A hero still on a reborn cooldown counts as a Buff-removal target even
                        // without removable buffs; otherwise a removable Buff-type state is
                        // needed.
                        if ((hero.CooldownWhenRebornOverallTurn > 0 ||
                             (hero.CooldownWhenRebornOverallTurn <= 0 && hero.ListBuffs.Any(
                                 x => x.IsNeverRemoved == false && x.Master.StateEffectType == BuffType.Buff))))
                        {
                            targets.Add(hero);
                            break;
                        }
                    }
                }
            }
            return targets;
        }
        // For None or All every remaining candidate is returned, still in the sorted order
        // produced by condition filtering.
        if (selecTarget.SkillNumberTarget == SkillNumberTarget.None || selecTarget.SkillNumberTarget == SkillNumberTarget.All)
        {
            targets.AddRange(listTarget);
            return targets;
        }
        else if (selecTarget.SkillDataDetail.IsSkillHeal)
        {
            // Heal targets exclude Immortal heroes from the ordering and put them back at the end,
            // so they are healed only when num exceeds the other candidates.
            var listTimMaus = BattleExtensions.Where(listTarget, x => BattleViewModel.HaveBuffAffects(x.BuffsEffect, BuffControlEffectType.Immortal));
            for (var i = 0; i < listTarget.Count; i++)
            {
                var hero = listTarget[i];
                if (listTimMaus.Contains(hero))
                    listTarget.RemoveAt(i--);
            }
            // Ordered by CurrentHP divided by GetTotalHP, lowest first, so the most hurt heroes
            // are healed first.
            listTarget.Sort((x, y) =>
            {
                //sorting theo %HP
                var xValue = x.CurrentHP / x.GetTotalHP();
                var yValue = y.CurrentHP / y.GetTotalHP();
                return xValue.CompareTo(yValue);
            });
            listTarget.AddRange(listTimMaus);
            // Takes the first num heroes. Example: num 2 with A at 30 percent, B at 80 percent and
            // an Immortal C at 10 percent picks A then B.
            for (int i = 0; i < listTarget.Count; i++)
            {
                if (num <= 0) break;
                targets.Add(listTarget[i]);
                num--;
            }
        }
        else
        {
            // Pulls from one group until num runs out or the group is empty; num and targets are
            // shared across calls, so later groups only fill what is left. Each pick is removed
            // from the group so it cannot be chosen twice.
            System.Action<List<HeroBattleViewModel>> FunAddTarget = (targetsActual) =>
            {
                while (num > 0 && targetsActual.Count > 0)
                {
                    HeroBattleViewModel targetTemp = null;
                    // With a sort stat the front of the sorted group is taken; without one the
                    // pick is random.
                    if (selecTarget.StatTypeForSort != StatType.None)
                    {
                        // Physic heroes were moved to the end for MagicAtk, so a Physic hero at
                        // the front means no Magic hero is left and the pick falls back to random;
                        // PhysicAtk mirrors this for Magic heroes.
                        if (selecTarget.StatTypeForSort == StatType.MagicAtk)
                        {
                            targetTemp = targetsActual[0];
                            if (targetTemp.GetSubType() == HeroSubType.Physic)
                            {
                                //random Target để đảm bảo thằng có Magic Atk thấp nhất được random trong mấy thằng Magic thuộc Target
                                targetTemp = BattleManager.Instance.battleViewModel.GetRandomTarget(targetsActual);
                            }
                        }
                        else if (selecTarget.StatTypeForSort == StatType.PhysicAtk)
                        {
                            targetTemp = targetsActual[0];
                            if (targetTemp.GetSubType() == HeroSubType.Magic)
                            {
                                targetTemp = BattleManager.Instance.battleViewModel.GetRandomTarget(targetsActual);
                            }
                        }
                        else
                        {
                            targetTemp = targetsActual[0];
                        }
                    }
                    else
                    {
                        //Không có sort gì random trong Target.
                        targetTemp = BattleManager.Instance.battleViewModel.GetRandomTarget(targetsActual);
                    }

                    targets.Add(targetTemp);
                    targetsActual.Remove(targetTemp);
                    num--;
                }
            };
            // Enemy targets are picked by priority group: visible taunting, visible others,
            // invisible taunting, invisible others. Example: num 2 with one visible taunt and
            // three visible others picks the taunt plus one from the others.
            if (selecTarget.TargetSelectionType == TargetSelectionType.Enemy)
            {
                var listTargetNoTaunt = new List<HeroBattleViewModel>();
                var listTargetTaunt = new List<HeroBattleViewModel>();
                var listTargetInvisibleNoTaunt = new List<HeroBattleViewModel>();
                var listTargetInvisibleTaunt = new List<HeroBattleViewModel>();
                //Phân chia  trong inspect Target trên Panel
                foreach (var heroTarget in listTarget)
                {
                    if (!heroTarget.IsInvisible)
                    {
                        //Nếu ko phải con ẩn thân.
                        if (BattleViewModel.HaveBuffAffects(heroTarget.BuffsEffect, BuffControlEffectType.Taunt))
                        {
                            //nếu là nhẹ là thằng bị khiêu chiến
                            listTargetTaunt.Add(heroTarget);
                        }
                        else
                        {
                            listTargetNoTaunt.Add(heroTarget);
                        }
                    }
                    else
                    {
                        if (BattleViewModel.HaveBuffAffects(heroTarget.BuffsEffect, BuffControlEffectType.Taunt))
                        {
                            //nếu là nhẹ là thằng bị khiêu chiến
                            listTargetInvisibleTaunt.Add(heroTarget);
                        }
                        else
                        {
                            listTargetInvisibleNoTaunt.Add(heroTarget);
                        }
                    }
                }

                //Random Target từ trên xuống dưới nhưng không vi phạm trường hợp trên
                FunAddTarget.Invoke(listTargetTaunt);
                // Order matters here: each later group only receives picks if the earlier groups
                // could not fill num.
                FunAddTarget.Invoke(listTargetNoTaunt);
                FunAddTarget.Invoke(listTargetInvisibleTaunt);
                FunAddTarget.Invoke(listTargetInvisibleNoTaunt);
            }
            else
            {
                FunAddTarget.Invoke(listTarget);
            }
        }

        return targets;
    }

    /// <summary>
    /// Uses the ActionsTrue list unless a TargetCondition for this target exists and says false; a
    /// null target or null condition list also leads to ActionsTrue.
    /// </summary>
    private List<MasterSkillAction> GetSkillActionsActual(HeroBattleViewModel target,
    List<TargetCondition> targetsCondition, MasterSkillComponent skillComponent, HandleSkillType handleSkillType)
    {
        List<MasterSkillAction> skillActionsActual = null;
        TargetCondition targetConditionCur = null;
        if (targetsCondition != null)
        {
            // Matches on reference equality of the target, taking the first entry found.
            targetConditionCur = targetsCondition.FirstOrDefault(x => x.Target == target);
        }
        skillActionsActual = GetListSkillAction(skillComponent, handleSkillType, targetConditionCur == null || targetConditionCur.IsUseActionTrue);
        return skillActionsActual;
    }

    /// <summary>
    /// Builds one SkillInputData around the fixed target and runs the component's rolled actions
    /// against it.
    /// </summary>
    private void HandleSkillComponent(LeaderBattleViewModel caster, HeroBattleViewModel fixedTarget, MasterSkillActive skill, MasterSkillComponent skillComponent, List<TargetCondition> targetsCondition, HandleSkillType handleSkillType, Action<SkillOutputData> callBack)
    {
        SkillInputData inputSkillComponent = new SkillInputData(caster, skill, callBack, fixedTarget);
        // Only a single-target component turns off IsSelectMoreTarget.
        inputSkillComponent.IsSelectMoreTarget = !(skillComponent.SkillNumberTarget == SkillNumberTarget.One);
        inputSkillComponent.NumberTarget = GetNumberTargetBySkillNumberTarget(skillComponent.SkillNumberTarget);

        // Summon handling ignores target conditions and keeps only rolled Summon actions from
        // ActionsTrue.
        if (handleSkillType == HandleSkillType.Summon)
        {
            inputSkillComponent.ListSkillAction = GetSkillActionsActual(null, null, skillComponent, handleSkillType);
            HandleSkillInputData(inputSkillComponent);
        }
        else
        {
            inputSkillComponent.ListSkillAction = GetSkillActionsActual(fixedTarget, targetsCondition, skillComponent, handleSkillType);
            HandleSkillInputData(inputSkillComponent);
        }
    }

    /// <summary>
    /// Entry point for an active skill's main component; the caller supplies the target and any
    /// per-target conditions.
    /// </summary>
    public void HandleSkill(LeaderBattleViewModel caster, HeroBattleViewModel fixedTarget,
    MasterSkillActive skill, List<TargetCondition> targetsCondition, HandleSkillType handleSkillType,
    Action<SkillOutputData> callBack)
    {
        MasterSkillComponent skillComponent = skill.SkillComponent;
        HandleSkillComponent(caster, fixedTarget, skill, skillComponent, targetsCondition, handleSkillType, callBack);
    }

    /// <summary>
    /// Runs every sub component of the skill on its own selected targets, independent of the main
    /// component's targets.
    /// </summary>
    public void HandleSkillSub(LeaderBattleViewModel caster, MasterSkillActive skill, Action<SkillOutputData> callBack)
    {
        foreach (var masterSkillComponent in skill.SubSkillsComponent)
        {
            // These rolled actions only shape target selection; HandleSkillComponent rolls the
            // component's actions again before running them, so the two rolls can differ.
            List<MasterSkillAction> skillActionsActual = GetListSkillAction(masterSkillComponent, HandleSkillType.Normal, true);
            SkillDataDetail skillDataDetail = GetSkillDataDetail(skillActionsActual);
            var selectTarget = new SelectTarget();
            selectTarget.SkillDataDetail = skillDataDetail;
            selectTarget.MasterTargetConditions = masterSkillComponent.MasterTargetConditions;
            selectTarget.SkillNumberTarget = masterSkillComponent.SkillNumberTarget;
            selectTarget.TargetSelectionType = masterSkillComponent.TargetSelectionType;
            //Tìm kiếm Target dựa trên Target
            List<HeroBattleViewModel> TargetsActual = GetTarget(caster, selectTarget);
            //Check xem đáp ứng các điều kiện trên Component, chiến trường, Target.
            List<TargetCondition> targetsCondition = CheckSkillComponentCondition(caster, masterSkillComponent);
            // HandleSkillType.None lets Summon actions run alongside the others for each sub
            // target.
            foreach (var targetActual in TargetsActual)
            {
                HandleSkillComponent(caster, targetActual, skill, masterSkillComponent, targetsCondition, HandleSkillType.None, callBack);
            }
        }
    }

    /// <summary>
    /// Actions are rolled once for the passive and the same list is applied to every target
    /// supplied by the caller.
    /// </summary>
    public void HandleSkillPassive(LeaderBattleViewModel caster, MasterSkillPassive skillPassive, Action<SkillOutputData> callBack, List<HeroBattleViewModel> targets)
    {
        List<MasterSkillAction> skillActionsActual = GetListSkillAction(skillPassive.Actions, HandleSkillType.Normal);

        foreach (var target in targets)
        {
            SkillInputData inputSkill = new SkillInputData(caster, skillPassive, callBack, target);
            inputSkill.IsSelectMoreTarget = !(skillPassive.SkillNumberTarget == SkillNumberTarget.One);
            inputSkill.NumberTarget = GetNumberTargetBySkillNumberTarget(skillPassive.SkillNumberTarget);
            inputSkill.ListSkillAction = skillActionsActual;
            HandleSkillInputData(inputSkill);
        }
    }

    /// <summary>
    /// Runs actions in list order; state effects and plain actions are interleaved as configured.
    /// </summary>
    private void HandleSkillInputData(SkillInputData input)
    {
        foreach (var skillAction in input.ListSkillAction)
        {
            HandleSkillAction(input, skillAction);
        }
    }

    /// <summary>
    /// Action-type actions go to the shared handler for their type; StateEffect actions are
    /// reported through the callback. Any other kind is ignored.
    /// </summary>
    private void HandleSkillAction(SkillInputData input, MasterSkillAction skillAction)
    {
        switch (skillAction.SkillActionEnum)
        {
            case SkillActionEnum.Action:
                commonActionHandlers[skillAction.SkillActionType].Execute(input, skillAction);
                break;
            case SkillActionEnum.StateEffect:
                HandleListStateEffect(input, skillAction);
                break;
        }
    }
    
    /// <summary>
    /// Builds a bare input with only caster, effect, target and callback set, then lets the handler
    /// for the effect's state type apply it.
    /// </summary>
    public void HandleStateEffect(LeaderBattleViewModel caster, MasterSkillStateEffect masterStateEffect, HeroBattleViewModel target, Action<SkillOutputData> callBack)
    {
        SkillInputData input = new SkillInputData();
        input.Caster = caster;
        input.SkillStateEffect = masterStateEffect;
        input.FixedTarget = target;
        input.CallBack = callBack;
        stateHandlers[masterStateEffect.StateType].ExecuteStateEffect(input, masterStateEffect);
    }

    /// <summary>
    /// Each state effect in the action is rolled on its own, so one action can report none, some or
    /// all of its effects.
    /// </summary>
    private void HandleListStateEffect(SkillInputData input, MasterSkillAction skillAction)
    {
        foreach (var masterStateEffect in skillAction.ListStateEffect)
        {
            //Điểm roll
            float rate = BattleManager.Instance.battleViewModel.GetRate();
            // The roll passes when it is at or below the effect's probability plus the battle's
            // SkillRate bonus. On success only an output record goes to the callback; this method
            // does not call a state handler itself.
            if (rate <= masterStateEffect.Probability + BattleManager.Instance.battleViewModel.SkillRate)
            {
                SkillOutputData output = new SkillOutputData();
                output.Sink = input.FixedTarget;
                output.SkillStateEffectID = masterStateEffect.Id;
                output.DamageType = SkillDamageType.Buff;
                output.EffectId = masterStateEffect.EffectId;
                input.CallBack.Invoke(output);
            }
        }
    }

    /// <summary>
    /// Produces one TargetCondition per hero in caster.MaxTargets, telling GetSkillActionsActual
    /// whether that hero uses ActionsTrue or ActionsFalse.
    /// </summary>
    public List<TargetCondition> CheckSkillComponentCondition(LeaderBattleViewModel caster,
        MasterSkillComponent skillComponent)
    {
        List<TargetCondition> targetsCondition = new List<TargetCondition>();
        for (var i = 0; i < caster.MaxTargets.Count; i++)
        {
            var target = caster.MaxTargets[i];
            var targetCondition = new TargetCondition();
            targetCondition.Target = target;
            //Target condition
            if (skillComponent.Conditions != null && skillComponent.Conditions.Count > 0)
            {
                // When Conditions has entries, every condition in SkillsCondition must pass for
                // ActionsTrue; the first failure switches the hero to ActionsFalse.
                targetCondition.IsUseActionTrue = true;
                foreach (var skillCondition in skillComponent.SkillsCondition)
                {
                    if (!CheckCondition(caster, skillCondition, target))
                    {
                        targetCondition.IsUseActionTrue = false;
                        break;
                    }
                }
            }
            else
            {
                targetCondition.IsUseActionTrue = true;
            }

            targetsCondition.Add(targetCondition);
        }
        return targetsCondition;
    }

    /// <summary>
    /// Picks ActionsTrue or ActionsFalse of a component and rolls each of its items.
    /// </summary>
    private List<MasterSkillAction> GetListSkillAction(MasterSkillComponent skillComponent, HandleSkillType handleSkillType, bool IsActionTrue = true)
    {
        List<MasterSkillAction> skillActionsActual = new List<MasterSkillAction>();
        if (IsActionTrue)
        {
            skillActionsActual = GetListSkillAction(skillComponent.ActionsTrue, handleSkillType);
        }
        else
        {
            skillActionsActual = GetListSkillAction(skillComponent.ActionsFalse, handleSkillType);
        }
        return skillActionsActual;
    }

    /// <summary>
    /// Flattens the rolled actions of several components into one list in component order.
    /// </summary>
    private List<MasterSkillAction> GetListSkillAction(List<MasterSkillComponent> listSkillComponent, HandleSkillType handleSkillType)
    {
        List<MasterSkillAction> skillActionsActual = new List<MasterSkillAction>();
        foreach (var skillComponent in listSkillComponent)
        {
            skillActionsActual.AddRange(GetListSkillAction(skillComponent, handleSkillType));
        }
        return skillActionsActual;
    }

    /// <summary>
    /// Rolls each action item separately, so repeated calls for the same skill can return different
    /// lists.
    /// </summary>
    private List<MasterSkillAction> GetListSkillAction(List<MasterSkillActionItem> Actions, HandleSkillType handleSkillType)
    {
        List<MasterSkillAction> skillActionsActual = new List<MasterSkillAction>();
        var battleViewModel = BattleManager.Instance.battleViewModel;
        foreach (var skillActionItem in Actions)
        {
            // The item is kept when the roll is at or below its Rate plus the battle's SkillRate.
            var randomForHeal = BattleManager.Instance.battleViewModel.GetRate();
            if (randomForHeal <= skillActionItem.Rate + battleViewModel.SkillRate)
            {

                // None keeps every passing action, Normal drops Summon actions, and Summon keeps
                // only Summon actions.
                switch (handleSkillType)
                {
                    case HandleSkillType.None:
                        skillActionsActual.Add(skillActionItem.SkillAction);
                        break;
                    case HandleSkillType.Normal:
                        if (skillActionItem.SkillAction.SkillActionType != SkillActionDefine.Summon)
                        {
                            skillActionsActual.Add(skillActionItem.SkillAction);
                        }
                        break;
                    case HandleSkillType.Summon:
                        if (skillActionItem.SkillAction.SkillActionType == SkillActionDefine.Summon)
                        {
                            skillActionsActual.Add(skillActionItem.SkillAction);
                        }
                        break;
                }
            }
        }
       return skillActionsActual;
    }

    /// <summary>
    /// Active skills use their main component's ActionsTrue and passives their Actions list; any
    /// other MasterSkillBase subtype fails the cast to MasterSkillPassive.
    /// </summary>
    public SkillDataDetail GetSkillDataDetail(MasterSkillBase masterSkill)
    {
        List<MasterSkillAction> skillActionsActual = null;
        // The detail comes from one fresh roll of the actions, so the flags can vary between
        // calls.
        if (masterSkill is MasterSkillActive)
        {
            skillActionsActual = GetListSkillAction(((MasterSkillActive)masterSkill).SkillComponent, HandleSkillType.Normal, true);
        }
        else
        {
            skillActionsActual = GetListSkillAction(((MasterSkillPassive)masterSkill).Actions, HandleSkillType.Normal);
        }

        return GetSkillDataDetail(skillActionsActual);
    }

    /// <summary>
    /// Sets one flag per action type found; an action that is not Attack, Reborn, Heal or
    /// SummonIllusion may mark the skill as a buff instead.
    /// </summary>
    private SkillDataDetail GetSkillDataDetail(List<MasterSkillAction> actions)
    {
        SkillDataDetail result = new SkillDataDetail();
        foreach (var action in actions)
        {
            // The chain is exclusive per action, so for example an Attack action never reaches
            // CheckActionIsBuff.
            if (action.SkillActionType == SkillActionDefine.Attack)
            {
                result.IsSkillAttack = true;
            }
            else if (action.SkillActionType == SkillActionDefine.Reborn)
            {
                result.IsSkillReborn = true;
            }
            else if (action.SkillActionType == SkillActionDefine.Heal)
            {
                result.IsSkillHeal = true;
            }
            else if (action.SkillActionType == SkillActionDefine.SummonIllusion)
            {
                result.IsSkillSummonIllusion = true;
            }
            else
            {
                CheckActionIsBuff(action, result);
            }
        }

        return result;
    }

    /// <summary>
    /// State effects and the Remove, ChangeStateEffectDuration and ModifyCooldownTime actions mark
    /// the skill as a buff and are recorded in SkillsAction, which GetTargetRandomByNumber reads
    /// for Remove handling.
    /// </summary>
    private void CheckActionIsBuff(MasterSkillAction skillAction, SkillDataDetail skillDataDetail)
    {
        if (skillAction.SkillActionEnum == SkillActionEnum.StateEffect)
        {
            skillDataDetail.IsSkillBuff = true;
            skillDataDetail.SkillsAction.Add(skillAction);
        }
        else if (skillAction.SkillActionEnum == SkillActionEnum.Action)
        {
            if (skillAction.SkillActionType == SkillActionDefine.Remove)
            {
                skillDataDetail.IsSkillBuff = true;
                skillDataDetail.SkillsAction.Add(skillAction);
            }
            else if (skillAction.SkillActionType == SkillActionDefine.ChangeStateEffectDuration)
            {
                skillDataDetail.IsSkillBuff = true;
                skillDataDetail.SkillsAction.Add(skillAction);
            }
            else if (skillAction.SkillActionType == SkillActionDefine.ModifyCooldownTime)
            {
                skillDataDetail.IsSkillBuff = true;
                skillDataDetail.SkillsAction.Add(skillAction);
            }
        }
    }

    /// <summary>
    /// Turns the target count enum into a number for SkillInputData; values with no case give 0.
    /// </summary>
    public static int GetNumberTargetBySkillNumberTarget(SkillNumberTarget numberTargetType)
    {
        int result = 0;
        switch (numberTargetType)
        {
            case SkillNumberTarget.None:
                result = 0;
                break;
            case SkillNumberTarget.One:
                result = 1;
                break;
            case SkillNumberTarget.Two:
                result = 2;
                break;
            case SkillNumberTarget.Three:
                result = 3;
                break;
            case SkillNumberTarget.Four:
                result = 4;
                break;
            // All is given as 5, not as the size of the candidate list.
            case SkillNumberTarget.All:
                result = 5;
                break;
        }

        return result;
    }
}
