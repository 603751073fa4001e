/*
 * Runs several teams of players as one cooperative attacker. Its skills, animator and subtype come
 * from SlotCOOP, and its attack stats come from CoopSlot. Caster effects, the camera push and the
 * hero list are passed on to the heroes in TeamPlayers. InitHero needs SlotCOOP, CoopSlot and
 * TeamPlayers set first. It loads the animator, then builds the skills, then the animations that
 * look those skills up by type, then the stats. A turn starts in PrepareToStartTurn, which gives
 * CallBackNextAction an end-of-turn action and raises its counter. AttackDone lowers the counter
 * when an attack animation finishes. The end action then resets the unit and calls
 * CallbackWhenFinish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class COOPBattleViewModel : COOPBattleViewModelBase
{
    /// <summary>
    /// GetAllHeroes, PerformEventFromAnimationCasterEffect and ActionPushCasterToCamera walk every
    /// team and every hero in this list. GetLevel and GetRarity read entry 0.
    /// </summary>
    public List<TeamBattlePlayerViewModel> TeamPlayers { get; set; }
    /// <summary>
    /// Called at the very end of ResetWhenEndTurn, after Reset has run. A null value skips the
    /// call.
    /// </summary>
    public Action CallbackWhenFinish { get; set; }

    /// <summary>
    /// Supplies the animator id, the active skill ids and the subtype, so it must be set before
    /// InitHero.
    /// </summary>
    public MasterPlayerMultiSlot SlotCOOP { get; set; }
    public MasterCoopSlot CoopSlot { get; set; }
    /// <summary>
    /// Set back to 1 in InitHero and in both end-of-turn callbacks.
    /// </summary>
    public float CritCOOP { get; set; }
    public COOPBattleViewModel()
    {

    }

    /// <summary>
    /// Level and rarity come from the first hero of the first team, so TeamPlayers and its first
    /// Heroes list must be non-empty before the level is asked; the rarity is the base one until
    /// the teams are given (InitHero asks it for a summoning skill).
    /// </summary>
    public override int GetLevel()
    {
        var hero = TeamPlayers[0].Heroes[0];
        return hero.Hero.Level;
    }

    public override RarityType GetRarity()
    {
        return TeamPlayers != null ? TeamPlayers[0].GetRarity() : base.GetRarity();
    }


    public override void InitHero()
    {
        // Order matters: InitSkill must fill the skill lists before InitHeroAnimation looks skills
        // up by animation type, and Rebuild runs last to write the attack stats.
        base.InitHero();
        CritCOOP = 1;
        MasterAnimatorData = DataService<long, MasterData>.Instance.Get<MasterAnimator>(SlotCOOP.Animator);
        InitSkill();
        InitHeroAnimation();
        Rebuild();
    }

    protected override void InitSkill()
    {
        // Each id in SlotCOOP.SkillsActive becomes one skill in MaxSkillsActive. SkillsActive is
        // read only after CheckSkillActive, so indices go to whatever that call leaves in it.
        for (int i = 0; i < SlotCOOP.SkillsActive.Count; i++)
        {
            var skillId = SlotCOOP.SkillsActive[i];
            MasterSkillActive masterSkillActive = DataService<long, MasterData>.Instance.Get<MasterSkillActive>(skillId);
            var skill = SkillFactory.Instance.CreateSkillBattle(masterSkillActive, this);
            MaxSkillsActive.Add(skill);
        }
        CheckSkillActive();
        for (var i = 0; i < SkillsActive.Count; i++)
        {
            var skillBattle = SkillsActive[i];
            // Index is the skill's zero-based position in SkillsActive. For example, the third
            // skill gets 2.
            skillBattle.Index = i;
        }
    }
    protected override void InitHeroAnimation()
    {
        // Clearing first means calling this again rebuilds the list instead of adding duplicates.
        _animations.Clear();
        foreach (var aniItem in MasterAnimatorData.MasterAnimations)
        {
            var item = aniItem;
            var newAni = new HeroBattleAnimation(item);
            newAni.Callback = PerformEventFromAnimation;
            _animations.Add(newAni);
            // Only the attack and skill animations get AttackDone as their finish callback and get
            // tied to a skill.
            if (item.Type == AnimationType.Atk1 || item.Type == AnimationType.Atk2 ||
                            item.Type == AnimationType.Skill1 || item.Type == AnimationType.Skill2 ||
                            item.Type == AnimationType.Skill3 || item.Type == AnimationType.Skill4 ||
                            item.Type == AnimationType.Skill5)
            {
                var skill = GetSkillBattleByAnimationType(item.Type);
                newAni.CallbackFinish = AttackDone;
                if (skill != null)
                {
                    // number counts the CreateProjectile and DealDamage events together. For
                    // example, two projectiles and one damage event give 3. AttackEachTargetOnce
                    // forces that to 1, and a count of 0 leaves the skill's earlier value alone.
                    int number = 0;
                    bool isSummon = false;
                    foreach (var animationEvent in newAni.MasterAnimation.AllEvents)
                    {
                        if (animationEvent.Type == MasterEventType.CreateProjectile)
                        {
                            number++;
                        }
                        if (animationEvent.Type == MasterEventType.DealDamage)
                        {
                            number++;
                        }
                        if (animationEvent.Type == MasterEventType.Summon)
                        {
                            isSummon = true;
                        }
                    }
                    skill.AttackEachTargetOnce = newAni.MasterAnimation.AttackEachTargetOnce;
                    if (number > 0)
                    {
                        skill.NumberDealDamageOfHero = newAni.MasterAnimation.AttackEachTargetOnce ? 1 : number;
                    }
                    // Runs for every matched skill, including those whose count stayed at 0.
                    skill.CheckSetMaxPercentDealDamgeOfHero();

                    if (isSummon)
                    {
                        // The skill of the same type is found in MaxSkillsActive, and its master
                        // skill and GetRarity set the summoned damage count.
                        var maxSkillBattle = MaxSkillsActive.FirstOrDefault(x => x.SkillType == BattleViewModel.GetSkillTypeByAnimationType(item.Type));
                        skill.SetNumberDealDamageActual(maxSkillBattle.MasterSkill, GetRarity(), item.Type);
                    }
                }
            }


        }
    }
    public override HeroSubType GetSubType()
    {
        return SlotCOOP.SubType;
    }
    public override void PerformEventFromAnimationCasterEffect(MasterAnimationEvent animationEvent)
    {
        // Each living hero in every team gets the effect, acting as both caster and target.
        foreach (var team in TeamPlayers)
        {
            foreach (var hero in team.Heroes)
            {
                if (hero.IsDead) continue;
                var command = new CreateEffectBattleCommand();
                command.Caster = hero;
                command.Target = hero;
                command.EffectId = animationEvent.EffectId;
                command.EffectType = EffectBattleEnum.CasterEffectBattleEnum;
                command.PivotType = animationEvent.EffectPivot;
                hero.Execute(command);
            }
        }
    }
    public override void ActionPushCasterToCamera()
    {
        foreach (var team in TeamPlayers)
        {
            foreach (var hero in team.Heroes)
            {
                hero.ActionPushCasterToCamera();
            }
        }
    }
    public override void Update(float tickInterval)
    {
        // Only the current animation is advanced. There is no movement or AI step for this unit.
        if (CurrentAnimation != null)
        {
            CurrentAnimation.Update(tickInterval);
        }
    }
    protected override void ResetWhenEndTurn()
    {
        Reset();
        Debug.Log("CALL BACK: " + BattleManager.Instance.battleViewModel.Tick);
        if (CallbackWhenFinish != null)
        {
            Debug.Log("CALL BACK COOPBattleViewModel: " + BattleManager.Instance.battleViewModel.Tick);
            CallbackWhenFinish();
        }
    }

    public override void PrepareToStartTurn(bool isAutoSetCallback = true)
    {
        // Passing false skips both the callback choice and the Increase, and only
        // WaitingForPerformSkill runs.
        if (isAutoSetCallback)
        {
            // When the battle's turn side matches IsTeam1, this is an attack; otherwise it is a
            // counter.
            if (BattleManager.Instance.battleViewModel.IsTurnTeam1 == IsTeam1)
            {
                Debug.Log("set call back for COOP attack");
                // attack
                BattleManager.Instance.battleViewModel.CallBackNextAction.SetActionCallBack(CheckEndTurn);
            }
            else
            {
                Debug.Log("set call back for COOP counter");
                // counter
                BattleManager.Instance.battleViewModel.CallBackNextAction.SetActionCallBack(EndTurnWhenAttackCounter);
            }
            // Balanced by the Decrease in AttackDone.
            BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
        }
        WaitingForPerformSkill();
    }

    public override void CheckEndTurn()
    {
        // Both end paths run the same steps in a callback scheduled with delay 1 and differ only
        // in the log text: CritCOOP goes back to 1, attack state is reset, ResetEffects runs if
        // set, then ResetWhenEndTurn.
        BattleManager.Instance.battleViewModel.AddCallBack(1, () =>
        {
            Debug.Log("CheckEndTurn COOP attack");
            CritCOOP = 1f;
            ResetAfterEachTimeAttackDone();
            if (BattleManager.Instance.battleViewModel.ResetEffects != null)
            {
                BattleManager.Instance.battleViewModel.ResetEffects();
            }
            ResetWhenEndTurn();
        });
    }
    public override void EndTurnWhenAttackCounter()
    {
        BattleManager.Instance.battleViewModel.AddCallBack(1, () =>
        {
            Debug.Log("EndTurnWhenAttackCounter COOP counter");
            CritCOOP = 1f;
            ResetAfterEachTimeAttackDone();
            if (BattleManager.Instance.battleViewModel.ResetEffects != null)
            {
                BattleManager.Instance.battleViewModel.ResetEffects();
            }
            ResetWhenEndTurn();
        });
    }
    public override bool CanUseCrit()
    {
        // The cooperative attacker never crits.
        return false;
    }
    public override void Rebuild()
    {
        // Physical and magic attack come straight from the coop slot.
        HeroStatsInfo.Patk = (int)CoopSlot.PAtk;
        // The int casts truncate, so a slot value of 123.9 becomes 123.
        HeroStatsInfo.Matk = (int)CoopSlot.MAtk;
    }
    protected override void AttackDone()
    {
        Debug.Log("COOP done :" + BattleManager.Instance.battleViewModel.CallBackNextAction.GetActionCallBack());
        ResetCurrentAnimation();
        // Releases the count taken in PrepareToStartTurn.
        BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
    }

    public override List<HeroBattleViewModel> GetAllHeroes()
    {
        List<HeroBattleViewModel> heroes = new List<HeroBattleViewModel>();
        foreach (var team in TeamPlayers)
        {
            foreach (var hero in team.Heroes)
            {
                // Heroes with CanUse false are left out, such as a hero hidden behind a replacing
                // summon.
                if (hero.CanUse)
                {
                    heroes.Add(hero);
                }
            }
        }
        return heroes;
    }

    public override bool IsHero()
    {
        // Returning false keeps HeroBattleSummonViewModel.Init from casting this unit to a hero
        // and copying equipment from it.
        return false;
    }
}
