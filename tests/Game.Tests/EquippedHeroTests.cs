using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestSupport;

namespace Game.Tests
{
    // Equipment on a hero (EquippedHeroView, HeroEquipsView, EquippedHeroController), on the common
    // scene's layer manager: a piece tapped before a hero asks for one; the hero tapped in the hero
    // box shows its slots; taking off with no slot chosen is told; a slot filters the bag to what
    // fits it, a piece tapped in the bag goes on after the confirm popup, and the take-off brings it
    // back to the bag. The hero's equipment (what its stats are counted with) follows the server's
    // answers.
    [Collection("Engine")]
    public class EquippedHeroTests : EquipWorld
    {
        /// <summary>
        /// The four slots after weapon and armor are all locked and empty, so Hero's list has six
        /// slots, and index 2 and later are locked in every test.
        /// </summary>
        private const string Slots = "{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"},{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"},"
            + "{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"},{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"}";

        /// <summary>
        /// Gives hero 2401 (master 2401, rarity 3) as an insertOrUpdateMap entry with no enclosing
        /// braces, so callers wrap it in "{...}" or join it to other maps. Slot 0 is the weapon
        /// slot and holds `weapon`: Hero(2401) gives {userEquipId:2401, type:Equipped}, and Hero(0)
        /// gives {userEquipId:0, type:UnLock}. Slot 1 is always an empty unlocked Armor slot,
        /// followed by Slots.
        /// </summary>
        private static string Hero(long weapon)
        {
            return "\"UserHero\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"rarity\":3,\"heroEquips\":[{\"userEquipId\":" + weapon + ",\"type\":\""
                + (weapon > 0 ? "Equipped" : "UnLock") + "\",\"typeEquip\":\"Weapon\"},{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Armor\"}," + Slots + "]}}";
        }

        /// <summary>
        /// The pieces the bag lists at this moment, under whatever filter the chosen slot has set.
        /// </summary>
        private static EquipView[] BagRows()
        {
            return CommonScene.Shown<BagOfEquipView>().GetComponentsInChildren<EquipView>();
        }

        /// <summary>
        /// The tests treat index 0 as the weapon slot and index 1 as the armor slot, in the order
        /// Hero writes heroEquips.
        /// </summary>
        private static EquipInHeroView[] SlotRows()
        {
            return CommonScene.Shown<HeroEquipsView>().GetComponentsInChildren<EquipInHeroView>();
        }

        /// <summary>
        /// Waits until an alert popup is shown, then returns the text of its ImgBg/TextContent. The
        /// tests compare that text with strings such as PleaseChooseHero.
        /// </summary>
        private static string Alert()
        {
            TestSupport.RunUntil(() => CommonScene.Shown<AlertPopupSystemView>() != null);
            return CommonScene.Shown<AlertPopupSystemView>().transform.Find("ImgBg/TextContent").GetComponent<Text>().text;
        }

        /// <summary>The equipped-hero screen from the equipment menu, its hero box showing the hero.</summary>
        private static LayerManagerViewModel OpenScreen(string userRows = null)
        {
            // The equipment, the money and the user info come first. Any rows given by the test
            // are put after them.
            ThreeEquips();
            if (userRows != null) UserRows(userRows);
            // SubType Physic makes this a physical hero. That is why its weapon slot later keeps
            // the PWeapon sword 2401 and drops the MWeapon staff 2402.
            Master<MasterHero>("{\"id\":2401,\"Name\":\"Knight\",\"SubType\":\"Physic\",\"Stats\":[2401]}");
            Master<MasterHeroStat>("{\"id\":2401,\"Name\":\"Knight\",\"Rarity\":3,\"MaxLevel\":30,\"Speed\":100,\"MinHp\":800,\"MaxHp\":2000,\"MinAtk\":150,\"MaxAtk\":400,"
                + "\"MinDef\":120,\"MaxDef\":300,\"SkillsActive\":[],\"SkillsPassive\":[],\"Skins\":[]}");
            // By default hero 2401 has an unlocked empty weapon slot and an unlocked empty armor
            // slot.
            if (userRows == null) UserRows("{" + Hero(0) + "}");
            Login();
            // The layer manager returned here is the one whose InProgressScreen and CurrentPopup
            // the tests wait on.
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader), typeof(HeroSubSystemLoader), typeof(HeroBoxSubSystemLoader));
            MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenHeroEquipped();
            // Waits for the screen's transition to end and for the hero box to hold one icon,
            // since 2401 is the only UserHero. A tap before that point would find no icon to
            // select.
            TestSupport.RunUntil(() => CommonScene.Shown<EquippedHeroView>() != null && !layers.InProgressScreen
                && CommonScene.Shown<HeroBoxView>() != null && CommonScene.Shown<HeroBoxView>().GetComponentsInChildren<HeroIconView>().Length == 1);
            return layers;
        }

        [Fact]
        public void ASwordFromTheBagGoesOnTheHerosWeaponSlotAndComesOffAgain()
        {
            var layers = OpenScreen();
            // The equipped-hero view model, which the bag uses in its EquippedHero use case.
            var equipped = CommonScene.Shown<EquippedHeroView>().EquippedHero;
            Assert.Equal(BagOfEquipUseCase.EquippedHero, equipped.UseCase);
            // This is the stored UserHero object. Later asserts compare it by reference and read
            // its Equips after each server answer.
            var hero = DataService<long, UserData>.Instance.Get<UserHero>(2401);

            // A bag piece tapped before any hero is chosen is refused.
            Tap(BagRows().First(), "ButtonSelect");
            Assert.Equal("PleaseChooseHero", Alert());

            Tap(CommonScene.Shown<HeroBoxView>().GetComponentsInChildren<HeroIconView>().Single(), ".");
            Assert.Same(hero, equipped.HeroEquips.Hero.Hero);
            // Only the first two slots are unlocked. The rest come from Slots.
            Assert.Equal(new[] { EquipInHeroType.UnLock, EquipInHeroType.UnLock }, SlotRows().Take(2).Select(s => s.EquipInHero.SlotType));
            // With a hero but no slot chosen, take-off is refused. RunUntil waits for the text to
            // change because the earlier PleaseChooseHero alert may still be shown.
            Tap(CommonScene.Shown<HeroEquipsView>(), "ButtonTakeOff");
            TestSupport.RunUntil(() => Alert() == "PleaseChooseEquip");

            // The weapon slot filters the bag to the physical weapons a physical hero takes.
            Tap(SlotRows()[0], "ButtonChoose");
            // Only sword 2401 is left: staff 2402 is an MWeapon, and armor 2403 is an Armor, which
            // does not fit a weapon slot.
            Assert.Equal(new long[] { 2401 }, BagRows().Select(r => r.Equip.UserEquip.Id));

            // Written before the select tap. The answer puts 2401 in slot 0 as Equipped and gives
            // the sword userHeroId 2401.
            Answer("HERO_CARRYING_EQUIPMENT", "{\"userContext\":{\"insertOrUpdateMap\":{" + Hero(2401)
                + ",\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"userHeroId\":2401}}},\"deleteMap\":{}}}");
            Tap(BagRows().Single(), "ButtonSelect");
            TestSupport.RunUntil(() => CommonScene.Shown<PopupEquipConfirmViewBase>() != null);
            Tap(CommonScene.Shown<PopupEquipConfirmViewBase>(), "ButtonYes");
            // Waits for the answer to reach the slot, because the request is sent after the
            // confirm.
            TestSupport.RunUntil(() => SlotRows()[0].EquipInHero.SlotType == EquipInHeroType.Equipped);
            Assert.Equal(2401, SlotRows()[0].EquipInHero.UserEquip.Id);
            // The bag is empty because the one piece that fits the weapon slot is now on the hero.
            Assert.Empty(BagRows());
            Assert.Equal(new long[] { 2401 }, hero.Equips.Select(e => e.Id));

            // The take-off answer empties slot 0 (Hero(0)) and sets the sword's userHeroId back to
            // 0.
            Answer("HERO_REMOVE_EQUIPMENT", "{\"userContext\":{\"insertOrUpdateMap\":{" + Hero(0)
                + ",\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"userHeroId\":0}}},\"deleteMap\":{}}}");
            // Waits for the put-on confirm popup to close, so the CurrentPopup check below can
            // only match the take-off's own popup.
            TestSupport.RunUntil(() => layers.CurrentPopup == null);
            Tap(CommonScene.Shown<HeroEquipsView>(), "ButtonTakeOff");
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(PopupEquipConfirmViewModel));
            Tap(CommonScene.Shown<PopupEquipConfirmViewBase>(), "ButtonYes");
            TestSupport.RunUntil(() => SlotRows()[0].EquipInHero.SlotType == EquipInHeroType.UnLock);
            // The sword is listed again because slot 0 is still chosen and its filter still
            // applies.
            Assert.Equal(new long[] { 2401 }, BagRows().Select(r => r.Equip.UserEquip.Id));
            Assert.Empty(hero.Equips);
        }

        [Fact]
        public void TheHerosSlotsShowThePiecesHeWearsAndAnEmptySlotHasNothingToTakeOff()
        {
            // The hero wears sword 2401 in the weapon slot and armor 2403 in the armor slot. Both
            // UserEquip rows carry userHeroId 2401.
            OpenScreen("{\"UserHero\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"rarity\":3,\"heroEquips\":[{\"userEquipId\":2401,\"type\":\"Equipped\",\"typeEquip\":\"Weapon\"},"
                + "{\"userEquipId\":2403,\"type\":\"Equipped\",\"typeEquip\":\"Armor\"}," + Slots + "]}},"
                + "\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"userHeroId\":2401},\"2403\":{\"_id\":2403,\"masterId\":2403,\"level\":1,\"userHeroId\":2401}}}");
            Tap(CommonScene.Shown<HeroBoxView>().GetComponentsInChildren<HeroIconView>().Single(), ".");
            // Gives the name label of a slot's Equipped part.
            Func<int, Transform> name = slot => SlotRows()[slot].transform.Find("Equipped/TxtName");
            Assert.Equal("Short Sword", name(0).GetComponent<Text>().text);
            Assert.Equal("Leather Armor", name(1).GetComponent<Text>().text);
            // Slot 2 is locked and empty, so it shows no equipped name.
            Assert.False(name(2).gameObject.activeInHierarchy);

            Tap(SlotRows()[2], "ButtonChoose");
            Tap(CommonScene.Shown<HeroEquipsView>(), "ButtonTakeOff");
            // Choosing a slot with nothing in it gives a different refusal from having no slot
            // chosen (PleaseChooseEquip).
            Assert.Equal("PleaseChooseEquipInHero", Alert());
        }

        [Fact]
        public void ALockedSlotHidesTheBagAndAnOccupiedOneIsEmptiedBeforeTheNewPieceGoesOn()
        {
            // The hero wears 2401. A second sword, 2404 with master 2401, is unworn.
            OpenScreen("{" + Hero(2401) + ",\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"userHeroId\":2401},"
                + "\"2404\":{\"_id\":2404,\"masterId\":2401,\"level\":1,\"createTime\":4}}}");
            Tap(CommonScene.Shown<HeroBoxView>().GetComponentsInChildren<HeroIconView>().Single(), ".");
            Tap(SlotRows()[2], "ButtonChoose");
            var bag = CommonScene.Shown<BagOfEquipView>();
            // A locked slot puts EQUIP_IN_LOCK in the bag's description and hides its scroll view.
            Assert.Equal("EQUIP_IN_LOCK", bag.transform.Find("LbDescription").GetComponent<Text>().text);
            Assert.False(bag.transform.Find("ScrollView").gameObject.activeSelf);

            Tap(SlotRows()[0], "ButtonChoose");
            // Only the unworn sword is listed for the weapon slot, because 2401 is already on the
            // hero.
            Assert.Equal(new long[] { 2404 }, BagRows().Select(r => r.Equip.UserEquip.Id));
            // Both answers are written before the tap. As the test's name says, the worn piece is
            // taken off before the new one goes on, so both requests need their answers ready.
            Answer("HERO_REMOVE_EQUIPMENT", "{\"userContext\":{\"insertOrUpdateMap\":{" + Hero(0)
                + ",\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"userHeroId\":0}}},\"deleteMap\":{}}}");
            Answer("HERO_CARRYING_EQUIPMENT", "{\"userContext\":{\"insertOrUpdateMap\":{" + Hero(2404)
                + ",\"UserEquip\":{\"2404\":{\"_id\":2404,\"masterId\":2401,\"level\":1,\"userHeroId\":2401}}},\"deleteMap\":{}}}");
            Tap(BagRows().Single(), "ButtonSelect");
            TestSupport.RunUntil(() => CommonScene.Shown<PopupEquipConfirmViewBase>() != null);
            Tap(CommonScene.Shown<PopupEquipConfirmViewBase>(), "ButtonYes");
            // UserEquip is checked for null first, since the slot may be empty between the
            // take-off and the put-on.
            TestSupport.RunUntil(() => SlotRows()[0].EquipInHero.UserEquip != null && SlotRows()[0].EquipInHero.UserEquip.Id == 2404);
            // The replaced sword 2401 goes back to the bag.
            Assert.Equal(new long[] { 2401 }, BagRows().Select(r => r.Equip.UserEquip.Id));
            Assert.Equal(new long[] { 2404 }, DataService<long, UserData>.Instance.Get<UserHero>(2401).Equips.Select(e => e.Id));
        }
    }
}
