using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // Ranking equipment up on the rank-up popup (its prefab, EquipRankUpController): too little gold
    // opens the shop's lack-of-money popup and sends nothing; with enough, the request's answer
    // shows in the result popup (Z510) and the caller's callback runs.
    [Collection("Engine")]
    public class EquipRankUpTests : EquipWorld
    {
        [Fact]
        public void TooLittleGoldIsToldAndEnoughRanksTheEquipmentUpIntoTheResultPopup()
        {
            ThreeEquips();
            Master<MasterEquip>("{\"id\":2404,\"Name\":\"Elder Staff\",\"Type\":\"MWeapon\",\"Rarity\":4,\"Categories\":[2401],\"FixedStats\":[],\"RandomizedStats\":[]}");
            Master<MasterSettingEquip>("{\"id\":1,\"RankUpGoldConsumes\":[{\"Rarity\":4,\"Gold\":800}],\"LevelUpGoldConsumes\":[],\"LevelUpExpReceives\":[],"
                + "\"LevelUpWeaponStatReceives\":[],\"LevelUpArmorStatReceives\":[]}");
            UserRows("{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":500}},\"UserEquip\":{\"2402\":{\"_id\":2402,\"masterId\":2402,\"level\":5}}}");
            Login();
            LoadKernel(typeof(EquipSubSystemLoader));
            using (var layers = new Layers())
            {
                var rankUp = MVVMKernelExtensions.CreateViewModel<EquipRankUpViewModel>();
                var baseEquip = MVVMKernelExtensions.CreateViewModel<EquipViewModel>();
                baseEquip.UserEquip = Service<EquipService>.Instance.GetUserEquipById(2402);
                rankUp.BaseEquip = baseEquip;
                bool yes = false, no = false;
                rankUp.CallbackYes = () => yes = true;
                rankUp.CallbackNo = () => no = true;
                var popup = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("EquipRankUp"), rankUp);
                Assert.Equal(800, rankUp.RequireGold);
                Assert.Equal("4", popup.transform.Find("LbNextRarity").GetComponent<UnityEngine.UI.Text>().text);

                EventSystem.Tap(popup.transform.Find("ButtonStartRankUp").gameObject);
                Assert.NotNull(layers.Last<ShopNavigatorViewModel>());
                Assert.True(no);

                UserRows("{\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":1000}}}");
                Answer("EQUIP_RANK_UP", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2402\":{\"_id\":2402,\"masterId\":2404,\"level\":0}},"
                    + "\"UserMoney\":{\"1\":{\"_id\":1,\"gold\":200}}},\"deleteMap\":{}}}");
                TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
                EventSystem.Tap(popup.transform.Find("ButtonStartRankUp").gameObject);
                TestSupport.RunUntil(() => layers.Last<Z510ViewModel>() != null);

                var result = layers.Last<Z510ViewModel>();
                Assert.Equal("Elder Staff", result.Header);
                Assert.Equal(2404, ((EquipViewModel)result.Items.Single()).UserEquip.MasterId);
                Assert.True(yes);
                Assert.Equal(200, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
            }
        }
    }
}
