/*
 * Drives UserHero's equipment slot rules on a new rarity-six hero: each UnLockSlot call opens the
 * first locked slot with the given type, and the call fails once no slot is locked.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class HeroSlotRuleTests
    {
        [Fact]
        public void UnLockSlotOpensTheFirstLockedSlotAndOnlyARaritySixHeroWithThreeLockedSlotsCanExpand()
        {
            var hero = new UserHero { Rarity = RarityType.Six };
            Assert.True(hero.CanExpandEquip);

            // The first unlock lands at index 2, while index 3 stays locked.
            Assert.True(hero.UnLockSlot(EquipSlotType.Jewel));
            Assert.Equal(EquipSlotType.Jewel, hero.HeroEquips[2].TypeEquip);
            Assert.Equal(EquipInHeroType.UnLock, hero.HeroEquips[2].Type);
            Assert.Equal(EquipInHeroType.Lock, hero.HeroEquips[3].Type);
            Assert.True(hero.CanExpandEquip);

            // After two unlocks CanExpandEquip turns false, yet two more unlocks still succeed, so
            // it needs three locked slots, not merely one.
            Assert.True(hero.UnLockSlot(EquipSlotType.Jewel));
            Assert.False(hero.CanExpandEquip);
            Assert.True(hero.UnLockSlot(EquipSlotType.Jewel));
            Assert.True(hero.UnLockSlot(EquipSlotType.Jewel));
            Assert.False(hero.UnLockSlot(EquipSlotType.Jewel));
            Assert.All(hero.HeroEquips, slot => Assert.Equal(EquipInHeroType.UnLock, slot.Type));

            Assert.False(new UserHero { Rarity = RarityType.Five }.CanExpandEquip);
        }
    }
}
