/*
 * Checks two battle rules in isolation, with no kernel or scene. The first is how a skill's state
 * effect, parsed from a master dictionary, reaches the skill engine's output. The second is which
 * camp a leader's target selection resolves to. StateEffect builds the effect the way master data
 * is read, and Run hands it to SkillEngine with no caster and returns whatever the output callback
 * received.
 */
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    public class BattleSkillRuleTests
    {
        static MasterSkillStateEffect StateEffect(Dictionary<string, object> dict)
        {
            var effect = new MasterSkillStateEffect();
            effect.ParseDict(dict);
            return effect;
        }

        /// <summary>
        /// Returns null if HandleStateEffect does not call back before it returns, so the
        /// assertions below rely on the callback running synchronously.
        /// </summary>
        static SkillOutputData Run(MasterSkillStateEffect effect, HeroBattleViewModel target)
        {
            SkillOutputData output = null;
            new SkillEngine().HandleStateEffect(null, effect, target, o => output = o);
            return output;
        }

        [Fact]
        public void StateEffectsReachTheirHandlerWithThePercentTakenOfTheTargetAndADebuffNegative()
        {
            // Def 500 is the base for the percent case: 20 percent of it is 100, and the debuff
            // sign turns that into -100.
            var target = new HeroBattleViewModel { HeroStatsInfo = new HeroBasicStatsCompute { Def = 500 } };

            var debuff = Run(StateEffect(new Dictionary<string, object> {
                { "StateType", (int)SkillStateType.ChangeParameter }, { "StateEffectType", (int)BuffType.Debuff },
                { "ParameterType", (int)StateEffectParameterType.Def }, { "StatValueType", (int)StatValueType.Percent },
                { "StatValue", 20 } }), target);
            Assert.Equal(SkillStateType.ChangeParameter, debuff.SkillStateType);
            Assert.Equal(StateEffectParameterType.Def, debuff.ParameterType);
            Assert.Equal(-100, debuff.Value);

            // A Unit value is taken as given, 30, and a buff keeps it positive.
            var buff = Run(StateEffect(new Dictionary<string, object> {
                { "StateType", (int)SkillStateType.ChangeParameter }, { "StateEffectType", (int)BuffType.Buff },
                { "ParameterType", (int)StateEffectParameterType.Def }, { "StatValueType", (int)StatValueType.Unit },
                { "StatValue", 30 } }), target);
            Assert.Equal(30, buff.Value);

            var poison = Run(StateEffect(new Dictionary<string, object> {
                { "StateType", (int)SkillStateType.BadStatus }, { "StateEffectType", (int)BuffType.Debuff },
                { "BadStatusType", (int)BadStatusType.Poison }, { "StatValue", 40 }, { "IgnoreDef", true } }), target);
            Assert.Equal(new[] { BuffControlEffectType.Poison }, poison.ControllEffect);
            Assert.Equal(40, poison.Value);
            Assert.True(poison.IgnoreDef);
        }

        /// <summary>
        /// The two sides' Camp and FoeCamp mirror each other. Enemy gives FoeCamp, Ally and Self
        /// give Camp, and All gives 0. None has no camp and throws.
        /// </summary>
        [Fact]
        public void TargetCampTurnsEnemyAndAllyIntoTheCampOfEachSideAndAllIntoNoFilter()
        {
            var team1 = new LeaderBattleViewModel { Camp = 1, FoeCamp = -1 };
            var team2 = new LeaderBattleViewModel { Camp = -1, FoeCamp = 1 };

            Assert.Equal(-1, team1.TargetCamp(TargetSelectionType.Enemy));
            Assert.Equal(1, team1.TargetCamp(TargetSelectionType.Ally));
            Assert.Equal(1, team1.TargetCamp(TargetSelectionType.Self));
            Assert.Equal(1, team2.TargetCamp(TargetSelectionType.Enemy));
            Assert.Equal(-1, team2.TargetCamp(TargetSelectionType.Ally));
            Assert.Equal(0, team2.TargetCamp(TargetSelectionType.All));
            Assert.Throws<System.ArgumentOutOfRangeException>(() => team1.TargetCamp(TargetSelectionType.None));
        }
    }
}
