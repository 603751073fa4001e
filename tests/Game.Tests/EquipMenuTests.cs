/*
 * The menu test taps buttons on a bare menu view with only the kernel loaded and checks the
 * OpenScreenCommand each button publishes. The list and collection tests build the full common
 * scene, open their screen from the menu view model, and read the active pooled rows under
 * ScrollView/Pool. Lock and unlock go through answered requests and are checked on both the list
 * view model and EquipService.
 */
using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The equipment menu, and its list and collection screens on the common scene's layer manager
    // (their views and prefabs, EquipSubSystemLoader's controllers): the rows of the tab shown, a
    // tapped row locked and unlocked, the sort direction; the collection's pages, filter and current
    // equipment.
    [Collection("Engine")]
    public class EquipMenuTests : EquipWorld
    {
        private static OpenScreenCommand TapAndCatchOpen(ViewBase view, string button)
        {
            // Waiting for ButtonCommon.IsProcessing to clear means each tap starts with no earlier
            // press still being handled. The subscription lives only for the tap, and the command
            // it caught is returned, or null if none was published.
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

            // The null-conditional turns a missing command into a failed equality rather than a
            // NullReferenceException.
            Assert.Equal(typeof(EquipListViewModel), TapAndCatchOpen(menu, "ButtonEquipList")?.ContentType);
            var equipped = TapAndCatchOpen(menu, "ButtonHeroEquipped");
            // The equipped-hero command is checked through its OnCreatedViewModel hook: given a
            // fresh view model, it must set the EquippedHero use case.
            var equippedHero = new EquippedHeroViewModel(string.Empty);
            equipped.OnCreatedViewModel(equippedHero);
            Assert.Equal(BagOfEquipUseCase.EquippedHero, equippedHero.UseCase);
            Assert.Equal(typeof(HeroMenuViewModel), TapAndCatchOpen(menu, "ButtonHero")?.ContentType);
            Assert.Equal(typeof(GachaViewModel), TapAndCatchOpen(menu, "ButtonGacha")?.ContentType);
        }

        /// <summary>The rows the screen shows (its pool's active views).</summary>
        private static T[] Rows<T>(Component screen) where T : Component
        {
            // GetComponentsInChildren skips inactive objects by default, so pooled rows not in use
            // are not counted.
            return screen.transform.Find("ScrollView/Pool").GetComponentsInChildren<T>();
        }

        private static T Open<T>(Action open) where T : ViewBase
        {
            // The scene is built before the open action runs, and the wait covers the screen
            // change finishing as well as the view appearing.
            var layers = CommonScene.Build(typeof(EquipSubSystemLoader));
            open();
            TestSupport.RunUntil(() => CommonScene.Shown<T>() != null && !layers.InProgressScreen);
            return CommonScene.Shown<T>();
        }

        [Fact]
        public void TheListShowsTheTabsPiecesInTheSortDirectionAndLocksAndUnlocksTheTappedOne()
        {
            ThreeEquips();
            Login();
            var screen = Open<EquipListView>(() => MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipList());
            var list = screen.EquipList;
            TestSupport.RunUntil(() => list.CurrentCategory != null);
            // The first category lists 2401 and 2402 in ascending order; 2403 belongs to the
            // second category.
            Assert.Equal(new long[] { 2401, 2402 }, Rows<EquipView>(screen).Select(r => r.Equip.UserEquip.Id));
            Assert.Equal("Short Sword", Rows<EquipView>(screen)[0].transform.Find("TxtName").GetComponent<Text>().text);

            // The lock reply marks 2402 as locked. The current equipment updates after the request
            // completes, hence the poll before EquipService is checked.
            Answer("EQUIP_LOCK", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2402\":{\"_id\":2402,\"masterId\":2402,\"level\":3,\"isLock\":true,\"createTime\":2}}},\"deleteMap\":{}}}");
            TestSupport.Tap(Rows<EquipView>(screen)[1], "ButtonSelect");
            Assert.Equal(2402, list.CurrentEquip.UserEquip.Id);
            TestSupport.Tap(screen, "ButtonLock");
            TestSupport.RunUntil(() => list.CurrentEquip.UserEquip.IsLock);
            Assert.True(Service<EquipService>.Instance.GetUserEquipById(2402).IsLock);

            Answer("EQUIP_UNLOCK", "{\"userContext\":{\"insertOrUpdateMap\":{\"UserEquip\":{\"2402\":{\"_id\":2402,\"masterId\":2402,\"level\":3,\"isLock\":false,\"createTime\":2}}},\"deleteMap\":{}}}");
            TestSupport.Tap(screen, "ButtonUnlock");
            TestSupport.RunUntil(() => !list.CurrentEquip.UserEquip.IsLock);
            Assert.False(Service<EquipService>.Instance.GetUserEquipById(2402).IsLock);

            // Tapping the second category swaps the rows to 2403. Descending order plus reload
            // then returns to the first category with its two rows reversed.
            TestSupport.Tap(screen.transform.Find("Categories").GetChild(1), ".");
            Assert.Equal(new long[] { 2403 }, Rows<EquipView>(screen).Select(r => r.Equip.UserEquip.Id));
            TestSupport.Tap(screen, "ButtonSortDescending");
            TestSupport.Tap(screen, "ButtonReload");
            TestSupport.RunUntil(() => list.Categories[0].IsSelect && Rows<EquipView>(screen).Length == 2);
            Assert.Equal(new long[] { 2402, 2401 }, Rows<EquipView>(screen).Select(r => r.Equip.UserEquip.Id));
        }

        [Fact]
        public void TheCollectionShowsTheCategoryPageItsFilterAndTheTappedEquipment()
        {
            ThreeEquips();
            Login();
            var screen = Open<EquipCollectionView>(() => MVVMKernelExtensions.CreateViewModel<EquipmentMenuViewModel>().ExecuteOpenEquipCollection());
            var collection = screen.EquipCollection;
            TestSupport.RunUntil(() => Rows<MasterEquipMiniViewBase>(screen).Length == 2);
            Assert.Equal(new long[] { 2401, 2402 }, Rows<MasterEquipMiniViewBase>(screen).Select(r => r.MasterEquipMini.Equip.Id));
            // Collection rows are master-level views, so tapping one sets CurrentEquip to that
            // master rather than to a user piece.
            TestSupport.Tap(Rows<MasterEquipMiniViewBase>(screen)[1], ".");
            Assert.Equal(2402, collection.CurrentEquip.Equip.Id);

            TestSupport.Tap(screen.transform.Find("Categories").GetChild(1), ".");
            Assert.Equal(new long[] { 2403 }, Rows<MasterEquipMiniViewBase>(screen).Select(r => r.MasterEquipMini.Equip.Id));

            TestSupport.Tap(screen.transform.Find("Categories").GetChild(0), ".");
            // The condition is set directly on the view model before the filter tap; with a
            // minimum rarity of 3, only 2402 of the first category remains.
            collection.SelectCondition.MinRarity = 3;
            TestSupport.Tap(screen, "ButtonFilter");
            Assert.Equal(new long[] { 2402 }, Rows<MasterEquipMiniViewBase>(screen).Select(r => r.MasterEquipMini.Equip.Id));
        }
    }
}
