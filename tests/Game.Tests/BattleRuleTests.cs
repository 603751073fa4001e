/*
 * Each test works on one battle, built in the constructor through the BattleManager singleton in a
 * fixed order: campaign and mission input, play with the deck, view model creation, then
 * InitBattle. Dispose clears that shared state again, so the next test in the Engine collection
 * starts from nothing. The tests call the hero's own methods directly, with Hero choosing the
 * first hero on a side and Effect building defence-changing effects for the buff test.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    // The battle engine's rules that the battles rest on, in the mission's battle (1-2: Kaede and Ren
    // against the goblins) as the engine builds it from the deck: a hit's damage against the defence,
    // and a parameter buff's stats while it stands and after it ends. (A battle's win and loss are
    // those of the battles of BattleJobTests.)
    [Collection("Engine")]
    public class BattleRuleTests : System.IDisposable
    {
        /// <summary>
        /// A field initialiser runs before the constructor body, so the game exists before
        /// BattleManager is used.
        /// </summary>
        private readonly HeroGame _game = new HeroGame();
        private readonly BattleViewModel _battle;

        public BattleRuleTests()
        {
            var master = DataService<long, MasterData>.Instance;
            BattleManager.Instance.InputBattleCampaign(master.Get<MasterChapter>(2801), master.Get<MasterMission>(2806), DifficultyType.Normal, 0);
            BattleManager.Instance.PlayBattle(DataService<long, UserData>.Instance.Get<UserDeck>(2901));
            BattleManager.Instance.CreateBattleViewModel();
            _battle = BattleManager.Instance.battleViewModel;
            _battle.InitBattle();
        }

        public void Dispose()
        {
            BattleManager.Instance.ClearCache();
            BattleManager.Instance.RemoveCurrentBattle();
            _game.Dispose();
        }

        private HeroBattleViewModel Hero(bool team1)
        {
            // First is enough because each check only needs a single hero from the chosen side.
            return _battle.AllHeroes.First(x => x.IsTeam1 == team1);
        }

        [Fact]
        public void AHitLosesTheDefenceButNeverFallsUnderTheLeastShareNorOneAMissTakesNothingAndNoHealthLeftKills()
        {
            var setting = new MasterSettingBattle();
            setting.ParseDict(new Dictionary<string, object> { { "MinDamagePercent", 50 } });
            _battle.BattleConfigData = setting;
            var hero = Hero(false);
            int hp = (int)hero.CurrentHP, def = hero.GetTotalDef();
            Assert.Equal(hero.GetTotalHP(), hp);

            // A hit of def + 100 loses the defence and takes exactly 100.
            hero.ActionTakeDamage(null, def + 100, true);
            Assert.Equal(hp -= 100, (int)hero.CurrentHP);
            // After the defence only 2 would be left, but the 50 percent floor applies: with def
            // 10, a hit of 12 takes 6, not 2.
            hero.ActionTakeDamage(null, def + 2, true);
            Assert.Equal(hp -= (def + 2) / 2, (int)hero.CurrentHP);
            // canIgnoreDef skips the defence, so the whole 40 is taken.
            hero.ActionTakeDamage(null, 40, true, canIgnoreDef: true);
            Assert.Equal(hp -= 40, (int)hero.CurrentHP);
            hero.IsMissed = true;
            // This hit would be lethal, yet a miss takes nothing.
            hero.ActionTakeDamage(null, hp + def, true);
            Assert.Equal(hp, (int)hero.CurrentHP);

            hero.IsMissed = false;
            // With no battle config there is no percentage floor, so a hit below the defence still
            // takes 1.
            _battle.BattleConfigData = null;
            hero.ActionTakeDamage(null, def / 2, true);
            Assert.Equal(hp -= 1, (int)hero.CurrentHP);
            hero.ActionTakeDamage(null, hp + def, true);
            Assert.True(hero.IsDead);
            // The death is recorded in the turn's death list as well as on the hero.
            Assert.Contains(hero, _battle.ListHeroesDeathInTurn);
        }

        private static MasterSkillStateEffect Effect(BuffType type, StatValueType valueType, int value, DurationType duration, int turns)
        {
            var effect = new MasterSkillStateEffect();
            effect.ParseDict(new Dictionary<string, object> {
                { "StateType", (int)SkillStateType.ChangeParameter }, { "StateEffectType", (int)type }, { "ParameterType", (int)StateEffectParameterType.Def },
                { "StatValueType", (int)valueType }, { "StatValue", value }, { "DurationType", (int)duration }, { "Duration", turns } });
            return effect;
        }

        [Fact]
        public void AParameterBuffChangesTheStatWhileItStandsAndGoesAfterItsOverallTurnsWhileAnEndlessOneStays()
        {
            var hero = Hero(true);
            // Integer division truncates: with def 55, up is 1650 / 100 = 16.
            int def = hero.GetTotalDef(), up = def * 30 / 100;
            hero.CreateBuffBattle(new CreateBuffBattleCommand { Target = hero, MasterSkillAction = Effect(BuffType.Buff, StatValueType.Percent, 30, DurationType.OverallTurn, 2) });
            hero.CreateBuffBattle(new CreateBuffBattleCommand { Target = hero, MasterSkillAction = Effect(BuffType.Debuff, StatValueType.Unit, 20, DurationType.Infinity, 0) });
            // The default total leaves out both buffs, while the increase and decrease report each
            // side separately.
            Assert.Equal((def + up - 20, up, 20, def), (hero.GetTotalDef(), hero.GetDefIncrease(), hero.GetDefDecrease(), hero.GetTotalDefDefault()));

            hero.HandleOverallTurn();
            // After one overall turn the two-turn buff still stands.
            Assert.Equal(def + up - 20, hero.GetTotalDef());
            hero.HandleOverallTurn();
            // After the second turn only the endless debuff is left in ListBuffs.
            Assert.Equal((def - 20, 1), (hero.GetTotalDef(), hero.ListBuffs.Count));
        }

        [Fact]
        public void AHoppingSkillsBlinksGoToEachOfItsTargetsInTurn()
        {
            var hero = Hero(true);
            var skill = new SD053Skill1Battle(hero.MaxSkillsActive[0].MasterSkill, hero);
            skill.PerformSkill();
            // MaxTargets is replaced after PerformSkill, so the order of visits is checked against
            // a list that the test fixed.
            hero.MaxTargets.Clear();
            hero.MaxTargets.AddRange(_battle.AllHeroes.Where(x => !x.IsTeam1));
            var visited = new List<int>();
            foreach (var target in hero.MaxTargets)
            {
                skill.Blink();
                // Each blink leaves exactly one target, and its index records the order of visits.
                visited.Add(hero.MaxTargets.IndexOf(hero.Targets.Single()));
            }
            Assert.Equal(Enumerable.Range(0, hero.MaxTargets.Count), visited);
        }

    }
}
