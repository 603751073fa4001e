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
    // The equipment menu, its list and its collection, through EquipSubSystemLoader's controllers.
    [Collection("Engine")]
    public class EquipMenuTests : EquipWorld
    {
        private static OpenScreenCommand TapAndCatchOpen(ViewBase view, string button)
        {
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            OpenScreenCommand opened = null;
            using (uFrameKernel.EventAggregator.GetEvent<OpenScreenCommand>().Subscribe(c => opened = c))
                Assert.True(EventSystem.Tap(view.transform.Find(button).gameObject));
            return opened;
        }

        [Fact]
        public void TheMenuButtonsOpenTheListTheEquippedHeroTheHeroMenuAndTheGacha()
        {
            LoadKernel(typeof(EquipSubSystemLoader));
            var menu = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("EquipmentMenu"), MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>());

            Assert.Equal(typeof(EquipListViewModel), TapAndCatchOpen(menu, "ButtonEquipList")?.ContentType);
            var equipped = TapAndCatchOpen(menu, "ButtonHeroEquipped");
            var equippedHero = new EquippedHeroViewModel(string.Empty);
            equipped.OnCreatedViewModel(equippedHero);
            Assert.Equal(BagOfEquipUseCase.EquippedHero, equippedHero.UseCase);
            Assert.Equal(typeof(HeroMenuViewModel), TapAndCatchOpen(menu, "ButtonHero")?.ContentType);
            Assert.Equal(typeof(GachaViewModel), TapAndCatchOpen(menu, "ButtonGacha")?.ContentType);
        }

        [Fact]
        public void TheListShowsTheUserEquipmentByCategoryInTheSortDirectionAndLocksTheChosenOne()
        {
            ThreeEquips();
            Login();
            LoadKernel(typeof(EquipSubSystemLoader));
            var list = MVVMKernelExtensions.CreateViewModel<EquipListViewModel>();
            list.ExecuteReloadPageEquipList();
            TestSupport.RunUntil(() => list.CurrentCategory != null);

            Assert.Equal(new[] { "Weapons", "Armors" }, list.Categories.Select(c => c.Master.Name));
            Assert.Equal(new long[] { 2401, 2402, 2403 }, list.Equips.Select(e => e.UserEquip.Id));
            list.ExecuteChangeSortDirectionEquipList(SortDirection.Descending);
            list.ExecuteReloadPageEquipList();
            TestSupport.RunUntil(() => list.Equips.Count == 3);
            Assert.Equal(new long[] { 2402, 2401, 2403 }, list.Equips.Select(e => e.UserEquip.Id));

            Answer("EQUIP_LOCK", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2402\":{\"_id\":2402,\"masterId\":2402,\"level\":3,\"isLock\":true,\"createTime\":2}}},\"deleteMap\":{}}}");
            list.Equips[0].ExecuteSelectEquip();
            list.ExecuteLockEquipInList();
            TestSupport.RunUntil(() => list.CurrentEquip.UserEquip.IsLock);
            Assert.Equal(2402, list.CurrentEquip.UserEquip.Id);
            Assert.True(Service<EquipService>.Instance.GetUserEquipById(2402).IsLock);
        }

        [Fact]
        public void TheCollectionShowsTheCategoryPageAndItsFilter()
        {
            ThreeEquips();
            LoadKernel(typeof(EquipSubSystemLoader));
            var collection = MVVMKernelExtensions.CreateViewModel<EquipCollectionViewModel>();
            collection.ExecuteReloadPageCollectionEquip();
            Assert.Equal(new long[] { 2401, 2402 }, collection.Equips.Where(e => e.Visible).Select(e => e.Equip.Id));

            collection.Categories[1].ExecuteSelectThisEquipCategory();
            Assert.Equal(new long[] { 2403 }, collection.Equips.Where(e => e.Visible).Select(e => e.Equip.Id));

            collection.Categories[0].ExecuteSelectThisEquipCategory();
            collection.SelectCondition.MinRarity = 3;
            collection.ExecuteFilterEquipCollection();
            Assert.Equal(new long[] { 2402 }, collection.Equips.Where(e => e.Visible).Select(e => e.Equip.Id));
        }
    }
}
