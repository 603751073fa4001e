/*
 * The tests check UserEquip and UserHero rules directly on objects parsed from dictionaries, with
 * no scene or kernel. They cover how stat values are read, replaced and removed, and when a hero
 * counts as having equipment.
 */
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    public class EquipStatRuleTests
    {
        [Fact]
        public void AStatIsUpdatedInPlaceAddedWhenNewRemovedAtZeroAndReadTruncated()
        {
            var equip = new UserEquip();
            equip.ParseDict(new Dictionary<string, object> {
                { "userHeroId", 7L },
                { "stats", new List<object> {
                    new Dictionary<string, object> { { "statType", (int)StatType.Def }, { "value", 12.9 }, { "isFixed", true } } } } });
            // A userHeroId of 7 makes the piece used. The stat value 12.9 reads back as 12, and a
            // missing stat returns the given default of 3.5.
            Assert.True(equip.IsUsed);
            Assert.Equal(12f, equip.GetStatValue(StatType.Def));
            Assert.Equal(3.5f, equip.GetStatValue(StatType.Speed, 3.5f));

            var def = equip.GetStat(StatType.Def);
            // Updating an existing stat returns the same object, with both its value and isFixed
            // replaced.
            Assert.Same(def, equip.InsertOrUpdateStat(StatType.Def, 20, false));
            Assert.Equal(20f, def.Value);
            Assert.False(def.IsFixed);

            equip.InsertOrUpdateStat(StatType.Speed, 5, true);
            Assert.Equal(2, equip.Stats.Count);
            // Writing 0 to an existing stat still returns it but removes it from Stats. Writing 0
            // to an absent stat returns null and adds nothing, leaving only Speed.
            Assert.Same(def, equip.InsertOrUpdateStat(StatType.Def, 0, true));
            Assert.Null(equip.GetStat(StatType.Def));
            Assert.Null(equip.InsertOrUpdateStat(StatType.MaxHP, 0, true));
            Assert.Single(equip.Stats);
        }

        [Fact]
        public void AHeroReadFromItsDataHasEquipmentOnlyThroughAnEquippedSlot()
        {
            var hero = new UserHero();
            hero.ParseDict(new Dictionary<string, object> { { "heroEquips", new List<object> {
                new Dictionary<string, object> { { "userEquipId", 31L }, { "type", (int)EquipInHeroType.UnLock }, { "typeEquip", (int)EquipSlotType.Weapon } },
                new Dictionary<string, object> { { "userEquipId", 0L }, { "type", (int)EquipInHeroType.Lock }, { "typeEquip", (int)EquipSlotType.Unknown } } } } });
            // A slot of type UnLock holding 31 counts for ContainEquip but not for HasEquipment;
            // setting it to Equipped makes HasEquipment true.
            Assert.False(hero.HasEquipment);
            Assert.True(hero.ContainEquip(31));

            hero.HeroEquips[0].Type = EquipInHeroType.Equipped;
            Assert.True(hero.HasEquipment);
            Assert.False(hero.ContainEquip(32));
        }
    }
}
