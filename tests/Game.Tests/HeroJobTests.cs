/*
 * Each test gets a fresh HeroGame and drives one hero screen's view model directly, or a prefab
 * instantiated with one. The assertions read back the HeroGame rows through DataService and the
 * services. HeroGame.Published runs an action and returns the command of that type it sent, or
 * null when none was sent. HeroGame.Answer applies a named server answer to the user data before
 * the next line runs. Many tests first check a strengthen service's logic result, which leaves the
 * stored hero unchanged, and then apply the answer that changes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The hero area's jobs through the game's own classes, on the server stand-in's rows: the hero
    // menu's routes, the hero box of the list, the detail popup, level up, rank up, fusion,
    // over-limit, selling, the box expansion and the material rank up.
    [Collection("Engine")]
    public class HeroJobTests : IDisposable
    {
        private readonly HeroGame _game = new HeroGame();

        public void Dispose() { _game.Dispose(); }

        /// <summary>
        /// Returns null once the hero has been deleted, which several tests assert.
        /// </summary>
        private static UserHero Hero(long id) { return DataService<long, UserData>.Instance.Get<UserHero>(id); }

        /// <summary>
        /// Instantiates the prefab from Resources as a view bound to the given view model, under a
        /// new root object.
        /// </summary>
        private static ViewBase Show(string prefab, ViewModel model)
        {
            return new GameObject("Screen").transform.InstantiateView(Resources.Load<GameObject>(prefab), model);
        }

        [Theory]
        [InlineData("ButtonHeroList", typeof(HeroListViewModel))]
        [InlineData("ButtonCodex", typeof(HeroCollectionViewModel))]
        [InlineData("ButtonSell", typeof(SellHeroViewModel))]
        public void TheHeroMenusButtonsOpenTheirScreens(string button, Type screen)
        {
            var menu = Show("HeroMenu", MVVMKernelExtensions.CreateViewModel<HeroMenuViewModel>());

            var opened = HeroGame.Published<OpenScreenCommand>(() => Assert.True(EventSystem.Tap(menu.transform.Find(button).gameObject)));

            // The null-conditional makes a button that opens no screen fail the assertion rather
            // than throw.
            Assert.Equal(screen, opened?.ContentType);
        }

        [Fact]
        public void TheHeroListShowsTheUsersHeroesInItsBoxAndSortsThemByLevel()
        {
            var list = MVVMKernelExtensions.CreateViewModel<HeroListViewModel>();
            // OnInitBoxModel creates the box, so HeroBox is read only after it.
            list.ExecuteOnInitBoxModel();
            var box = list.HeroBox;
            // Loading ends by closing the waiting popup; 18 is the number of heroes in the rows.
            var closed = HeroGame.Published<CloseWaitingPopupCommand>(() =>
            {
                box.ExecuteOnLoadHero();
                TestSupport.RunUntil(() => box.NumberOfHero == 18);
            });

            Assert.NotNull(closed);
            // The order before any sort is set.
            Assert.Equal(new[] { "Eiko", "Daiki", "Kiri", "Fumi", "Fumi", "Boro", "Jun", "Chika", "Hana", "Akari", "Aoi", "Ren", "Kaede", "Brann", "Aria", "Knight", "Knight", "Gold Kappa" }, box.HeroList.Select(h => h.Hero.HeroAttr.Name));
            box.SortFilter.SortType = HeroSortType.Level;
            box.SortFilter.SortDirection = SortDirection.Descending;
            // The sort type and direction are set on the filter first, and OnRefreshHero then
            // reorders: highest level 30 first, and level 1 second to last.
            box.ExecuteOnRefreshHero();
            Assert.Equal(30, box.HeroList.First().Hero.Level);
            Assert.Equal(1, box.HeroList[box.HeroList.Count - 2].Hero.Level);

            var icon = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            icon.Hero = Hero(2303);
            icon.ExecuteOnInitHeroIcon();
            icon.ExecuteOnChangeLabel(HeroIconLabelStatus.Gold);
            // Hero 2303 with the Gold label: a Gold of 400, shown as the text "400 gold".
            Assert.Equal(("Chika", 12, RarityType.Four, true, 400), (icon.Name, icon.Level, icon.Rarity, icon.IsLock, icon.Gold));
            Assert.Equal("400 gold", icon.Label);
        }

        [Fact]
        public void TheDetailPopupRemovesAHeroFromTheDeckAndThenSaysItIsInNone()
        {
            var detail = MVVMKernelExtensions.CreateViewModel<PopupHeroDetailViewModel>();
            detail.UserHero = Hero(2301);
            detail.Execute(new InitPopupCommonCommand());
            // Akari's detail has its lock button off and shows a user hero.
            Assert.Equal(("Akari", false, HeroIconDataType.UserHero), (detail.HeroAnim.Name, detail.IsLockButton, detail.HeroAnim.DataType));

            // The first remove only asks for a confirm; the answer below is what takes the hero
            // out of every deck.
            var confirm = HeroGame.Published<OpenConfirmPopupCommand>(() => detail.Execute(new RemoveFromDeckCommand()));
            Assert.Equal("Hero_Detail_Confirm_Remove_Deck_Content", confirm.Content);
            HeroGame.Answer("DECK_REMOVE_HERO_IN_ALL_DECKS");

            // After the answer the same command finds the hero in no deck and says so, while
            // another hero, 2303, stays in its deck.
            var retry = HeroGame.Published<OpenRetryPopupCommand>(() => detail.Execute(new RemoveFromDeckCommand()));
            Assert.Equal("Hero_Detail_Hero_Not_In_Deck", retry.Content);
            Assert.True(Hero(2303).IsInDeck);
        }

        [Fact]
        public void TheDetailPopupShowsEachOfTheHerosSkills()
        {
            var detail = MVVMKernelExtensions.CreateViewModel<PopupHeroDetailViewModel>();
            detail.UserHero = Hero(2901);
            var panel = Show("PopupHeroDetail", detail).transform.Find("PanelSkills");

            // Assert.Single fails if the panel shows more than one icon; hero 2901 has one skill,
            // with a cooldown of 3.
            var skill = Assert.Single(panel.GetComponentsInChildren<SkillIconView>()).Skill;
            Assert.Equal(("Blade Storm", 3f, "Strikes every enemy."), (skill.SkillName, skill.SkillCD, skill.SkillDesc));
        }

        [Fact]
        public void AnotherHerosDetailShowsItsSkillInTheSameIconAndAHeroWithoutSkillsHidesIt()
        {
            var detail = MVVMKernelExtensions.CreateViewModel<PopupHeroDetailViewModel>();
            detail.UserHero = Hero(2901);
            // The icon is found once, then heroes 2902 and 2303 are shown through the same popup:
            // the skill is rewritten in this icon, and a hero without skills hides the icon rather
            // than removing it.
            var icon = Show("PopupHeroDetail", detail).transform.Find("PanelSkills").GetComponentInChildren<SkillIconView>();

            detail.UserHero = Hero(2902);
            detail.Execute(new InitPopupCommonCommand());
            Assert.Equal(("Guard Up", true), (icon.Skill.SkillName, icon.gameObject.activeSelf));
            detail.UserHero = Hero(2303);
            detail.Execute(new InitPopupCommonCommand());
            Assert.False(icon.gameObject.activeSelf);
        }

        [Fact]
        public void LevelUpSumsTheMaterialsExpAndGoldAndRefusesWhatTheUserCannotPay()
        {
            var strengthen = Service<UserStrengthenService>.Instance;
            // Hero 2301 at level 5, fed 2304 and 2302, gives result 0, 300 exp collected, level 6
            // with 60 exp, and a gold cost of 600.
            var result = strengthen.OnProcessLevelUpLogic(Hero(2301), new List<UserHero> { Hero(2304), Hero(2302) });
            Assert.Equal((0, 6, 60L, 600, 300L), (result.result, result.NewUserHero.Level, result.NewUserHero.Exp, result.GoldCost, result.TotalExpCollect));
            // The logic only computes, so the stored hero stays at level 5 until the answer.
            Assert.Equal(5, Hero(2301).Level);

            HeroGame.Answer("HERO_LEVEL_UP");
            // Once applied: level 6, 60 exp, gold 400, and material 2304 deleted.
            Assert.Equal((6, 60L, 400L), (Hero(2301).Level, Hero(2301).Exp, Service<UserMoneyService>.Instance.GetUserMoney().Gold));
            Assert.Null(Hero(2304));
            // Feeding 2305 and 2306 comes back refused, with result 1 and error code 101.
            var poor = strengthen.OnProcessLevelUpLogic(Hero(2301), new List<UserHero> { Hero(2305), Hero(2306) });
            Assert.Equal((1, 101), (poor.result, poor.errorCode));

            var screen = MVVMKernelExtensions.CreateViewModel<HeroLevelUpViewModel>();
            // With no base hero chosen, the screen's level up stops at this popup.
            var retry = HeroGame.Published<OpenRetryPopupCommand>(() => screen.ExecuteOnLevelUp());
            Assert.Equal("SELECT_BASE_HERO", retry.Content);
        }

        [Fact]
        public void RankUpTakesAHeroAtTheTopOfTheNormalLevelsToTheNextRarityWithItsHolyWaters()
        {
            var screen = MVVMKernelExtensions.CreateViewModel<HeroRankUpNewViewModel>();
            screen.BaseHero = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            screen.BaseHero.Hero = Hero(2305);
            // Needs BaseHero set first, because it builds the holy water list and the price for
            // hero 2305.
            screen.ExecuteOnInitHolyWater();
            Assert.Equal(300m, screen.Price);
            // Each holy water as (needed, held, valid): 2 of 10 and 1 of 2, both valid.
            Assert.Equal(new[] { (2, 10, true), (1, 2, true) }, screen.HolyWaterList.Select(m => (m.NumRequest, m.NumHave, m.IsValidate)));

            var strengthen = Service<UserStrengthenService>.Instance;
            var result = strengthen.OnProcessRankUpLogic(Hero(2305), screen.HolyWaterList.ToList(), 300);
            // 2305 goes from rarity Three to Four and back to GameDefine.MIN_LEVEL in the result
            // only; the stored hero below is still Three.
            Assert.Equal((0, RarityType.Four, GameDefine.MIN_LEVEL), (result.result, result.NewUserHero.Rarity, result.NewUserHero.Level));
            Assert.Equal(RarityType.Three, Hero(2305).Rarity);

            // Hero 2301 is refused with 201, even with the same valid holy waters.
            var low = strengthen.OnProcessRankUpLogic(Hero(2301), screen.HolyWaterList.ToList(), 300);
            Assert.Equal((1, 201), (low.result, low.errorCode));
            // Marking one holy water invalid gives 102, checked on 2305, which otherwise succeeds.
            screen.HolyWaterList[1].IsValidate = false;
            Assert.Equal(102, strengthen.OnProcessRankUpLogic(Hero(2305), screen.HolyWaterList.ToList(), 300).errorCode);
        }

        [Fact]
        public void TheRankUpScreensHolyWatersShowTheCountEachAsksFor()
        {
            var screen = MVVMKernelExtensions.CreateViewModel<HeroRankUpNewViewModel>();
            // The view is bound before the holy waters are loaded, so its texts show values pushed
            // through the binding.
            var view = Show("HeroRankUpNew", screen);
            screen.BaseHero = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            screen.BaseHero.Hero = Hero(2305);
            screen.ExecuteOnInitHolyWater();
            Assert.Equal(new[] { "2", "1" }, view.GetComponentsInChildren<MaterialView>().Select(m => m.TmpNumRequest.text));
        }

        [Fact]
        public void FusionWantsTwoMaterialsAndItsAnswerBringsTheNewHero()
        {
            var screen = MVVMKernelExtensions.CreateViewModel<HeroFusionViewModel>();
            screen.Material1Hero = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            screen.Material1Hero.Hero = Hero(2306);

            var retry = HeroGame.Published<OpenRetryPopupCommand>(() => screen.ExecuteOnFusion());
            Assert.Equal("SELECT_MATERIAL_HERO", retry.Content);
            // One material alone is refused; the fusion config asks for 10 topaz at a success rate
            // of 100.
            Assert.Equal((10, 100), (Service<UserStrengthenService>.Instance.FusionConfigs.TopazRequired, Service<UserStrengthenService>.Instance.FusionConfigs.SuccessRate));
            // Hero 2307, which has equipment, is the second material the later fusion tests use.
            Assert.True(Hero(2307).HasEquipment);

            HeroGame.Answer("HERO_FUSION");
            // The answer adds hero 2309, Gin at rarity Six, and deletes material 2306.
            Assert.Equal(("Gin", RarityType.Six), (Hero(2309).HeroAttr.Name, Hero(2309).Rarity));
            Assert.Null(Hero(2306));
        }

        /// <summary>
        /// A fusion screen with both materials chosen and its price set by the caller.
        /// </summary>
        private static HeroFusionViewModel FusionOf(long material1, long material2, decimal price)
        {
            var screen = MVVMKernelExtensions.CreateViewModel<HeroFusionViewModel>();
            screen.Material1Hero = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            screen.Material1Hero.Hero = Hero(material1);
            screen.Material2Hero = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            screen.Material2Hero.Hero = Hero(material2);
            screen.Price = price;
            return screen;
        }

        [Fact]
        public void TheFusionConfirmShowsThePriceOfTheFusion()
        {
            var opened = HeroGame.Published<OpenPopupCommand>(() => FusionOf(2306, 2307, 10).ExecuteOnFusion());
            var confirm = MVVMKernelExtensions.CreateViewModel<PopupConfirmFusionViewModel>();
            // The confirm popup's view model is handed to the command's OnCreatedViewModel, which
            // gives it the fusion's price of 10.
            opened.OnCreatedViewModel(confirm);
            var view = Show("PopupConfirmFusion", confirm);

            Assert.Equal(10m, confirm.Price);
            Assert.Equal("10", view.transform.Find("Price").GetComponent<UnityEngine.UI.Text>().text);
        }

        [Fact]
        public void AFusionTheUsersTopazPaysIsConfirmedAndOneItDoesNotSendsTheUserToTheShop()
        {
            // The user holds 50 topaz: a price of 50 leads to the confirm, and 51 leads to the
            // shop instead.
            Assert.Equal(50, Service<UserMoneyService>.Instance.GetUserMoney().Topaz);
            var paid = HeroGame.Published<OpenPopupCommand>(() => FusionOf(2306, 2307, 50).ExecuteOnFusion());
            Assert.Equal(typeof(PopupConfirmFusionViewModel), paid.ContentType);
            var poor = HeroGame.Published<OpenPopupCommand>(() => FusionOf(2306, 2307, 51).ExecuteOnFusion());
            Assert.Equal(typeof(ShopNavigatorViewModel), poor.ContentType);
        }

        [Fact]
        public void TheItemListShowsARowForEachTicketTheUserHolds()
        {
            var view = Show("GameItemList", MVVMKernelExtensions.CreateViewModel<GameItemListViewModel>());
            Func<GameItemViewModel[]> rows = () => view.GetComponentsInChildren<GameItemView>().Select(r => r.GameItem).ToArray();
            // Rows appear over later frames, one for each of the two tickets held.
            TestSupport.RunUntil(() => rows().Length == 2);

            Assert.Equal(new[] { ("x2 ticket", "Doubles a dungeon's rewards"), ("Stamina potion", "Recovers stamina") }, rows().Select(r => (r.Name, r.Description)));
        }

        [Fact]
        public void TheItemListLeavesOutATicketTheUserHasUsedUpAndIsMadeAnewEachLoad()
        {
            // This answer uses up the x2 ticket before the list is built.
            HeroGame.Answer("ADVENTURE_DUNGEON_USING_X2");
            var list = MVVMKernelExtensions.CreateViewModel<GameItemListViewModel>();
            int shown = 0;
            list.SetList.Subscribe(c => shown++);
            list.ExecuteLoadItemMenu();
            // Each load raises SetList once; waiting for the count keeps the second load from
            // starting before the first has finished.
            TestSupport.RunUntil(() => shown == 1);
            list.ExecuteLoadItemMenu();
            TestSupport.RunUntil(() => shown == 2);

            // Two loads still hold one item, so the list is rebuilt on each load, not appended to.
            var item = Assert.Single(list.GameItemDatas);
            Assert.Equal(("Stamina potion", GameItemType.TicketStamina), (item.Name, item.Type));
        }

        [Fact]
        public void OverLimitRaisesTheLevelCapOfAHeroAtItsTopRarityAndLevelByTwo()
        {
            var strengthen = Service<UserStrengthenService>.Instance;
            // Hero 2306 is at max level 30 with an over-limit cost of 500: the result raises the
            // cap to 32, while the stored hero keeps 30.
            Assert.Equal(500, Hero(2306).OverlimitCost);
            var result = strengthen.OnProgressOverLimitLogic(Hero(2306), Hero(2307), new List<MaterialViewModel>(), 500);
            Assert.Equal((0, 32), (result.result, result.BaseHero.MaxLevel));
            Assert.Equal(30, Hero(2306).MaxLevel);

            // 2305 is refused with 201, and a price of 5000 against the same heroes with 101.
            Assert.Equal(201, strengthen.OnProgressOverLimitLogic(Hero(2305), Hero(2307), new List<MaterialViewModel>(), 500).errorCode);
            Assert.Equal(101, strengthen.OnProgressOverLimitLogic(Hero(2306), Hero(2307), new List<MaterialViewModel>(), 5000).errorCode);
        }

        [Fact]
        public void SellingWantsASelectionItsConfirmClosesAndTheAnswerPaysTheGold()
        {
            var screen = MVVMKernelExtensions.CreateViewModel<SellHeroViewModel>();
            // With nothing selected, selling stops at this popup.
            var retry = HeroGame.Published<OpenRetryPopupCommand>(() => screen.ExecuteOnSellHero());
            Assert.Equal("SELECT_BASE_HERO", retry.Content);

            var confirm = MVVMKernelExtensions.CreateViewModel<PopupConfirmSellHeroViewModel>();
            object[] accepted = null;
            // Accepting passes AcceptParam to AcceptCallback and closes the confirm popup by its
            // own type.
            confirm.AcceptParam = new object[] { screen };
            confirm.AcceptCallback = p => accepted = p;
            var closed = HeroGame.Published<ClosePopupCommand>(() => confirm.ExecuteOnAcceptPopupConfirm());
            Assert.Same(screen, accepted[0]);
            Assert.Equal(typeof(PopupConfirmSellHeroViewModel), closed.ContentType);

            HeroGame.Answer("HERO_SELL");
            // After the answer gold is 2300 and heroes 2301, 2307 and 2308 are gone; an array of
            // three nulls compares equal to the three missing heroes.
            Assert.Equal(2300, Service<UserMoneyService>.Instance.GetUserMoney().Gold);
            Assert.Equal(new UserHero[3], new[] { Hero(2301), Hero(2307), Hero(2308) });
        }

        [Fact]
        public void TheBoxExpansionShowsItsPriceAndSendsAPoorUserToTheShop()
        {
            var expand = MVVMKernelExtensions.CreateViewModel<ExpandHeroBoxViewModel>();
            expand.ExpandType = ExpandSlotType.Hero;
            // With no expansion yet: 50 slots now, 55 next, for 60 ruby.
            expand.ExecuteReloadPageExpandHero();
            Assert.Equal(("50", "55", "60"), (expand.Current, expand.Next, expand.Ruby));

            HeroGame.Answer("USER_EXPAND_HERO_SLOT");
            // The answer raises the total by 5 to 55, and the next OK sends this user to the shop.
            Assert.Equal(55, Service<UserInfoService>.Instance.UserInfo.TotalHeroSlot);
            var shop = HeroGame.Published<OpenPopupCommand>(() => expand.ExecuteOkExpandHero());
            Assert.Equal(typeof(ShopNavigatorViewModel), shop.ContentType);
        }

        [Fact]
        public void TheLastExpansionOfTheBoxClosesItsPopupWithoutTheLimitMessage()
        {
            // The total is 50 plus ExpandHeroSlot, so 145 gives 195 and the next step 200.
            Service<UserInfoService>.Instance.UserInfo.ExpandHeroSlot = 145;
            var expand = MVVMKernelExtensions.CreateViewModel<ExpandHeroBoxViewModel>();
            expand.ExpandType = ExpandSlotType.Hero;
            int yes = 0;
            expand.CallbackYes = () => yes++;
            Show("ExpandHeroBox", expand);
            Assert.Equal(("195", "200"), (expand.Current, expand.Next));

            // The box grew to its cap; the popup closes as the layer manager closes it.
            Service<UserInfoService>.Instance.UserInfo.ExpandHeroSlot = 150;
            // Hiding the popup with the total at the cap (50 + 150 = 200) publishes no limit popup
            // and doesn't call CallbackYes.
            var limit = HeroGame.Published<OpenRetryPopupCommand>(() => expand.Visible = false);
            Assert.Null(limit);
            Assert.Equal(0, yes);
        }

        [Fact]
        public void MaterialRankUpCountsTheSourceMaterialsByTheNumberAndAsksBeforeItRuns()
        {
            var rankup = MVVMKernelExtensions.CreateViewModel<MaterialRankupViewModel>();
            // With no target selected, the rank up stops at this popup.
            var retry = HeroGame.Published<OpenRetryPopupCommand>(() => rankup.ExecuteStartRankupMaterial());
            Assert.Equal("MaterialRankup_UnSelect", retry.Content);

            rankup.ExecuteReloadMaterialRankup();
            var target = Assert.Single(rankup.Targets);
            target.ExecuteSelectThisMaterial();
            rankup.ExecuteIncreaseNumberTarget();
            var from = Assert.Single(rankup.FromMaterials);
            // Number raised to 2 asks for 6 Holy water S, that is 3 for each target.
            Assert.Equal((2, "Holy water S", 6), (rankup.Number, from.Material.Master.Name, from.NumberRequired));

            // Once a target is chosen, the rank up opens its confirm popup.
            var confirm = HeroGame.Published<OpenPopupCommand>(() => rankup.ExecuteStartRankupMaterial());
            Assert.Equal(typeof(ConfirmMaterialRankupViewModel), confirm.ContentType);
        }
    

        [Fact]
        public void TheStrengthenScreenFliesTheMaterialsAndTheSoulsInAndOpensTheLevelUpResult()
        {
            var screen = MVVMKernelExtensions.CreateViewModel<StrengThenViewModel>();
            screen.StrengThenType = StrengThenType.CharLevelUp;
            // The level up result for 2301 fed 2304 and 2302 gives the two material icons, Daiki
            // and Boro, in that order.
            screen.Result = Service<UserStrengthenService>.Instance.OnProcessLevelUpLogic(Hero(2301), new List<UserHero> { Hero(2304), Hero(2302) });
            screen.ExecuteLoadHeroIcons();
            Assert.Equal(new[] { "Daiki", "Boro" }, screen.HeroIcons.Select(i => i.Name));
            // Absorbing empties the icons, as it empties the souls below.
            screen.ExecuteShowEffectCharAbsorb();
            Assert.Empty(screen.HeroIcons);
            var result = HeroGame.Published<OpenScreenCommand>(() => screen.ExecuteShowLevelUpResult());
            Assert.Equal(typeof(PopupLevelUpResultViewModel), result.ContentType);

            screen.StrengThenType = StrengThenType.CharRankUp;
            // Souls are counted from the holy water list alone: two null entries give two souls.
            screen.ResultRankUpBl = new UserStrengthenService.RankUpBLResult { HolyWaterList = new List<MaterialViewModel> { null, null } };
            screen.ExecuteLoadSouls();
            Assert.Equal(2, screen.Souls.Count);
            screen.ExecuteShowEffectCharAbsorb();
            Assert.Empty(screen.Souls);
        }

        [Fact]
        public void TheSkinRoomOffersTheRaritySkinsAndTheShopSellsTheOthersForRubyAndTopaz()
        {
            var room = MVVMKernelExtensions.CreateViewModel<SkinRoomViewModel>();
            room.UserHero = Hero(2301);
            room.Execute(new InitCommonModelCommand());
            // Hero 2301's skin room lists two skins, ids 2332 then 2331, with the custom panel
            // hidden until a custom skin is owned.
            Assert.Equal(2, room.HeroSkinIcons.Count);
            Assert.False(room.IsShowCustomPanel);
            Assert.Equal(new long[] { 2332, 2331 }, room.HeroSkinIcons.Select(i => (long)i.SkinId));

            var item = DataService<long, MasterData>.Instance.Get<MasterHeroAvatarShopItem>(2301);
            var shop = MVVMKernelExtensions.CreateViewModel<SkinShopViewModel>();
            shop.shopItem = item;
            // A hero built in place with CurrentSkinId 2333; the skin is priced at 30 ruby and not
            // yet bought.
            shop.UserHero = new UserHero { MasterId = 2301, CurrentSkinId = 2333, Level = 1, Rarity = RarityType.One };
            shop.Execute(new InitCommonModelCommand());
            Assert.Equal((2, 30L, false), (shop.HeroSkinIcons.Count, shop.currentSaleSkin.RubyPrice, shop.HeroSkinIcons[0].isBought));

            HeroGame.Answer("SHOP_BUYING_AVATAR_SKIN");
            // Skin 2333 is now owned and counted in 2301's skins, which number 3, and a new init
            // of the room shows the custom panel.
            Assert.True(Service<HeroService>.Instance.OwnCustomSkin(2333));
            Assert.Equal(3, Hero(2301).AllSkins.Count);
            room.Execute(new InitCommonModelCommand());
            Assert.True(room.IsShowCustomPanel);
        }

        [Fact]
        public void AHeroTicketIsNotClaimedIntoAFullBoxWhichOffersTheExpansion()
        {
            // 50 - 45 leaves 5 slots, fewer than the 18 heroes the user holds, so the box is full.
            Service<UserInfoService>.Instance.UserInfo.ExpandHeroSlot = -45;
            var list = MVVMKernelExtensions.CreateViewModel<HeroChooseTicketListViewModel>();
            var view = Show("HeroChooseTicketList", list);

            var full = HeroGame.Published<OpenConfirmPopupCommand>(() => EventSystem.Tap(view.transform.Find("ButtonConfirm").gameObject));
            Assert.Equal(("FullHeroBoxTitle", "EXPAND"), (full.Title, full.TextYes));
            // The confirm's yes opens the box expansion.
            var expand = HeroGame.Published<OpenPopupCommand>(() => full.CallbackYes());
            Assert.Equal(typeof(ExpandHeroBoxViewModel), expand.ContentType);
        }
    }
}
