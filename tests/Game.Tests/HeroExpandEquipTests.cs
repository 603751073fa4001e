using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A hero's equipment slots expanded (HeroExpandEquipController): expanding with no heroes chosen
    // asks for the material; a base hero and a material hero picked in the hero box price the
    // expansion, the confirm popup leads to the slot type's choice, and the server's answer opens
    // the slot and takes the material hero and the rainbow away.
    [Collection("Engine")]
    public class HeroExpandEquipTests : EquipWorld
    {
        private const string Locked = "{\"userEquipId\":0,\"type\":\"Lock\",\"typeEquip\":\"Unknown\"}";

        private static string Hero(long id, string third)
        {
            return "\"" + id + "\":{\"_id\":" + id + ",\"masterId\":2401,\"level\":1,\"rarity\":6,\"heroEquips\":[{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Weapon\"},"
                + "{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Armor\"}," + third + "," + Locked + "," + Locked + "," + Locked + "]}";
        }

        private static HeroIconViewModel Icon(long id)
        {
            var hero = DataService<long, UserData>.Instance.Get<UserHero>(id);
            var icon = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            icon.Hero = hero;
            icon.Data = new HeroIconData { Hero = hero };
            return icon;
        }

        [Fact]
        public void TheBaseHerosSlotOpensWithTheMaterialHeroAndARainbow()
        {
            ThreeEquips();
            Master<MasterHero>("{\"id\":2401,\"Name\":\"Knight\",\"SubType\":\"Physic\"}");
            Master<MasterMaterial>("{\"id\":2401,\"Name\":\"Rainbow\",\"Type\":\"Rainbow\"}");
            Master<MasterHeroStrengthen>("{\"id\":1,\"SpecialFactor\":1,\"ExpandConfigs\":[{\"Rarity\":6,\"Rainbow\":1,\"Gold\":500}]}");
            UserRows("{\"UserHero\":{" + Hero(2401, Locked) + "," + Hero(2402, Locked) + "},\"UserMaterial\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"quantity\":3}}}");
            Login();
            LoadKernel(typeof(EquipSubSystemLoader), typeof(HeroBoxSubSystemLoader), typeof(StrengthenSubSystemLoader));
            using (var layers = new Layers())
            {
                var expand = MVVMKernelExtensions.CreateViewModel<HeroExpandEquipViewModel>();
                expand.ExecuteInitModel();
                TestSupport.RunUntil(() => expand.CurrentTab == MenuTabType.BaseTab);

                OpenRetryPopupCommand retry = null;
                using (uFrameKernel.EventAggregator.GetEvent<OpenRetryPopupCommand>().Subscribe(c => retry = c))
                    expand.ExecuteOnHeroExpandEquip();
                Assert.Equal("SELECT_MATERIAL_HERO", retry?.Content);

                expand.HeroBox.ExecuteOnClickHeroInBox(Icon(2401));
                Assert.Equal(MenuTabType.MaterialTab, expand.CurrentTab);
                expand.HeroBox.ExecuteOnClickHeroInBox(Icon(2402));
                Assert.Equal(2402, expand.MaterialHero.Hero.Id);
                Assert.Equal(500m, expand.Price);
                Assert.Equal(1, expand.RainbowPrice.NumRequest);

                Answer("HERO_EXPAND_EQUIP", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserHero\":{" + Hero(2401, "{\"userEquipId\":0,\"type\":\"UnLock\",\"typeEquip\":\"Weapon\"}")
                    + "},\"UserMaterial\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"quantity\":2}},\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":500}}},\"deleteMap\":{\"UserHero\":[2402]}}}");
                expand.ExecuteOnHeroExpandEquip();
                layers.Last<PopupHeroExpandEquipViewModel>().ExecuteOnConfirmYes();
                // Its view reloads the slot popup each time it shows; the slot chosen is sent once.
                var slots = layers.Last<PopupConfirmExpandEquipViewModel>();
                slots.ExecuteReloadConfirmExpandEquip();
                slots.ExecuteReloadConfirmExpandEquip();
                Assert.Equal(new[] { EquipSlotType.Weapon, EquipSlotType.Armor }, slots.Types.Select(t => t.TypeEquip));
                int successes = 0;
                using (uFrameKernel.EventAggregator.GetEvent<OpenRetryPopupCommand>().Subscribe(c => successes += c.Content == "EQUIP_EXPAND_SUCCESS" ? 1 : 0))
                {
                    slots.Types[0].ExecuteSelectThisEquipType();
                    TestSupport.RunUntil(() => successes > 0);
                    for (int i = 0; i < 20; i++) EngineLoop.RunFrame();
                }
                Assert.Equal(1, successes);

                var hero = DataService<long, UserData>.Instance.Get<UserHero>(2401);
                Assert.Equal(EquipInHeroType.UnLock, hero.HeroEquips[2].Type);
                Assert.Null(DataService<long, UserData>.Instance.Get<UserHero>(2402));
                Assert.Equal(2, Service<MaterialService>.Instance.Rainbow.Quantity);
            }
        }
    }
}
