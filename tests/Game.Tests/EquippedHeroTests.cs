using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestSupport;

namespace Game.Tests
{
    // Equipment on a hero (EquippedHeroController), on the common scene's layer manager: the hero picked in the hero box shows its slots;
    // taking off with no slot chosen is told; a slot filters the bag to what fits it, a piece from
    // the bag goes on after the confirm popup, and the take-off brings it back to the bag. The
    // hero's equipment (what its stats are counted with) follows the server's answers.
    [Collection("Engine")]
    public class EquippedHeroTests : EquipWorld
    {
        private const string Slots = "{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"},{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"},"
            + "{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"},{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"}";

        private static string Hero(long weapon)
        {
            return "\"UserHero\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"rarity\":3,\"heroEquips\":[{\"userEquipId\":" + weapon + ",\"type\":\""
                + (weapon > 0 ? "Equipped" : "UnLock") + "\",\"typeEquip\":\"Weapon\"},{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Armor\"}," + Slots + "]}}";
        }

        [Fact]
        public void ASwordFromTheBagGoesOnTheHerosWeaponSlotAndComesOffAgain()
        {
            ThreeEquips();
            Master<MasterHero>("{\"id\":2401,\"Name\":\"Knight\",\"SubType\":\"Physic\"}");
            UserRows("{" + Hero(0) + "}");
            Login();
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader), typeof(HeroSubSystemLoader));
            MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenHeroEquipped();
            TestSupport.RunUntil(() => CommonScene.Shown<EquippedHeroViewBase>() != null && !layers.InProgressScreen);
            var screen = CommonScene.Shown<EquippedHeroViewBase>();
            var equipped = screen.EquippedHero;
            Assert.Equal(BagOfEquipUseCase.EquippedHero, equipped.UseCase);
            Tap(screen, "ButtonReset");
            TestSupport.RunUntil(() => equipped.HeroEquips != null && equipped.BagOfEquip.Equips.Count == 3);

            // The hero box's tap reaches the screen's controller as OnClickHeroInBox.
            var hero = DataService<long, UserData>.Instance.Get<UserHero>(2401);
            var icon = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            icon.Hero = hero;
            icon.Data = new HeroIconData { Hero = hero };
            uFrameKernel.Container.Resolve<EquippedHeroController>().OnClickHeroInBox(equipped, icon);
            Assert.Same(hero, equipped.HeroEquips.Hero.Hero);

            equipped.HeroEquips.ExecuteTakeOffEquipOfHero();
            TestSupport.RunUntil(() => CommonScene.Shown<AlertPopupSystemView>() != null);
            Assert.Equal("PleaseChooseEquip", CommonScene.Shown<AlertPopupSystemView>().transform.Find("ImgBg/TextContent").GetComponent<Text>().text);

            // The slots and the bag as the screen's own views would show them: the weapon slot
            // filters the bag to the physical weapons a physical hero takes.
            equipped.HeroEquips.ExecuteLoadEquipHero();
            equipped.HeroEquips.Equips[0].ExecuteChooseEquipForHero();
            Assert.Equal(new long[] { 2401 }, equipped.BagOfEquip.Equips.Where(e => e.Visible).Select(e => e.UserEquip.Id));

            Answer("HERO_CARRYING_EQUIPMENT", "{\"userContext\":{\"insertOrUpdateMap\":{" + Hero(2401)
                + ",\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"userHeroId\":2401}}},\"deleteMap\":{}}}");
            equipped.BagOfEquip.Equips.First(e => e.UserEquip.Id == 2401).ExecuteSelectEquip();
            TestSupport.RunUntil(() => CommonScene.Shown<PopupEquipConfirmViewBase>() != null);
            Tap(CommonScene.Shown<PopupEquipConfirmViewBase>(), "ButtonYes");
            TestSupport.RunUntil(() => equipped.HeroEquips.Equips[0].SlotType == EquipInHeroType.Equipped);
            Assert.Equal(2401, equipped.HeroEquips.Equips[0].UserEquip.Id);
            Assert.DoesNotContain(equipped.BagOfEquip.Equips, e => e.Visible);
            Assert.Equal(new long[] { 2401 }, hero.Equips.Select(e => e.Id));

            Answer("HERO_REMOVE_EQUIPMENT", "{\"userContext\":{\"insertOrUpdateMap\":{" + Hero(0)
                + ",\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":1,\"userHeroId\":0}}},\"deleteMap\":{}}}");
            TestSupport.RunUntil(() => layers.CurrentPopup == null);
            equipped.HeroEquips.ExecuteTakeOffEquipOfHero();
            TestSupport.RunUntil(() => layers.CurrentPopup == typeof(PopupEquipConfirmViewModel));
            Tap(CommonScene.Shown<PopupEquipConfirmViewBase>(), "ButtonYes");
            TestSupport.RunUntil(() => equipped.HeroEquips.Equips[0].SlotType == EquipInHeroType.UnLock);
            Assert.Equal(new long[] { 2401 }, equipped.BagOfEquip.Equips.Where(e => e.Visible).Select(e => e.UserEquip.Id));
            Assert.Empty(hero.Equips);
        }
    }
}
