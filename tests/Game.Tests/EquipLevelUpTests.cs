using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // Levelling equipment up on the level-up screen (its prefab, EquipLevelUpController): starting
    // with no material asks for one; a material tapped in the bag joins the list, the confirm popup
    // shows the gold, yes sends the request and the result popup shows the equipment before and after.
    [Collection("Engine")]
    public class EquipLevelUpTests : EquipWorld
    {
        [Fact]
        public void AMaterialFromTheBagLevelsTheEquipmentUpAfterTheConfirm()
        {
            ThreeEquips();
            Master<MasterSettingEquip>("{\"id\":1,\"LevelUpGoldConsumes\":[{\"Rarity\":2,\"Gold\":300}],\"LevelUpExpReceives\":[{\"BaseEquipRarity\":2,\"MaterialEquipRarity\":3,\"Exp\":120}],"
                + "\"RankUpGoldConsumes\":[],\"LevelUpWeaponStatReceives\":[],\"LevelUpArmorStatReceives\":[]}");
            Login();
            LoadKernel(typeof(EquipSubSystemLoader));
            using (var layers = new Layers())
            {
                var levelUp = MVVMKernelExtensions.CreateViewModel<EquipLevelUpViewModel>();
                var baseEquip = MVVMKernelExtensions.CreateViewModel<EquipViewModel>();
                baseEquip.UserEquip = Service<EquipService>.Instance.GetUserEquipById(2401);
                levelUp.BaseEquip = baseEquip;
                var screen = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("EquipLevelUp"), levelUp);
                TestSupport.RunUntil(() => levelUp.MaterialBag != null && levelUp.MaterialBag.Equips.Count == 3);
                Assert.Equal(new long[] { 2402 }, levelUp.MaterialBag.Equips.Where(e => e.Visible).Select(e => e.UserEquip.Id));

                OpenRetryPopupCommand retry = null;
                using (uFrameKernel.EventAggregator.GetEvent<OpenRetryPopupCommand>().Subscribe(c => retry = c))
                    EventSystem.Tap(screen.transform.Find("ButtonStartLevelUp").gameObject);
                Assert.Equal("EQUIP_LEVELUP_SELECT_MATERIAL", retry?.Content);

                // The bag offers the staff (not the base, not the locked armor); a tap on it makes it a material.
                TestSupport.RunUntil(() => !ButtonCommon.IsProcessing && screen.GetComponentsInChildren<EquipView>().Any(v => v.name.StartsWith("LevelUpMaterialEquipInBag")));
                var staff = screen.GetComponentsInChildren<EquipView>().First(v => v.name.StartsWith("LevelUpMaterialEquipInBag") && v.Equip.UserEquip.Id == 2402);
                EventSystem.Tap(staff.transform.Find("ButtonSelect").gameObject);
                Assert.Equal(2402, levelUp.MaterialEquips.Single().UserEquip.Id);
                Assert.Equal(300, levelUp.RequireGold);
                Assert.Equal(220, levelUp.NextTotalExp);

                Answer("EQUIP_LEVEL_UP", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2401\":{\"_id\":2401,\"masterId\":2401,\"level\":2,\"exp\":20,\"createTime\":1}},"
                    + "\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":700}}},\"deleteMap\":{\"UserEquip\":[2402]}}}");
                TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
                EventSystem.Tap(screen.transform.Find("ButtonStartLevelUp").gameObject);
                var confirm = layers.Last<EquipLevelUpConfirmViewModel>();
                Assert.Equal(300, confirm.Gold);
                confirm.ExecuteEquipLevelUpConfirmYes();

                TestSupport.RunUntil(() => layers.Last<EquipLevelUpResultViewModel>() != null);
                var result = layers.Last<EquipLevelUpResultViewModel>();
                Assert.Equal(1, result.BaseEquip.UserEquip.Level);
                Assert.Equal(2, result.ResultEquip.UserEquip.Level);
                Assert.Equal(700, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
                Assert.Null(Service<EquipService>.Instance.GetUserEquipById(2402));
            }
        }
    }
}
