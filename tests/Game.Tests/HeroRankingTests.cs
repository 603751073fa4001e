using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The hero ranking screen: it opens on the arena ranking, empty; the switch button asks the
    // server stand-in for the raid ranking and shows its heroes by rank, the first five in the
    // animated slots with their change (new, up, down), the rest in the icon row.
    [Collection("Engine")]
    public class HeroRankingTests : IDisposable
    {
        private readonly SocialSupport _support = new SocialSupport(("RAID_HERO_RANKING",
            "{\"rank\":[{\"masterHeroId\":7,\"isNew\":true},{\"masterHeroId\":8,\"change\":2},{\"masterHeroId\":7,\"change\":-1},"
            + "{\"masterHeroId\":8},{\"masterHeroId\":7},{\"masterHeroId\":8,\"change\":3}]}"));

        public void Dispose()
        {
            _support.Dispose();
        }

        private static string Text(Component view, string path)
        {
            return view.transform.Find(path).GetComponent<TMPro.TextMeshProUGUI>().text;
        }

        // The screen on a kernel with the hero subsystem, once its five animated slots are made.
        private static ViewBase ShownScreen()
        {
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<HeroSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
            var screen = MVVMKernelExtensions.CreateViewModel<HeroRankingScreenViewModel>();
            var view = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("HeroRankingScreen"), screen);
            TestSupport.RunUntil(() => screen.HeroIcons.Count == 5);
            return view;
        }

        [Fact]
        public void TheSwitchShowsTheRaidRankingByRankWithTheChanges()
        {
            _support.Login();
            SocialSupport.PutMaster("{\"type\":\"MasterHero\",\"data\":{\"id\":7,\"Name\":\"Knight\",\"Stats\":[7]}}",
                "{\"type\":\"MasterHero\",\"data\":{\"id\":8,\"Name\":\"Archer\",\"Stats\":[8]}}",
                "{\"type\":\"MasterHeroStat\",\"data\":{\"id\":7,\"Name\":\"Knight\",\"Rarity\":\"One\",\"Skins\":[]}}",
                "{\"type\":\"MasterHeroStat\",\"data\":{\"id\":8,\"Name\":\"Archer\",\"Rarity\":\"One\",\"Skins\":[]}}",
                "{\"type\":\"MasterSettingScreen\",\"data\":{\"id\":1,\"ScreenSettings\":[],\"CharacterSettings\":[]}}");
            var view = ShownScreen();
            var screen = (HeroRankingScreenViewModel)view.ViewModelObject;
            view.AfterShow();
            Assert.True(screen.IsArenaRanking);
            Assert.Null(screen.HeroAnims[0].HeroRank);

            EventSystem.Tap(view.transform.Find("ButtonSwitch").gameObject);
            TestSupport.RunUntil(() => !screen.IsArenaRanking);
            Assert.Equal("1位(New)", Text(view, "AnimSlots/AnimSlot1/Rank"));
            Assert.Equal("Knight", Text(view, "AnimSlots/AnimSlot1/Name"));
            Assert.Equal("2位(↑2)", Text(view, "AnimSlots/AnimSlot2/Rank"));
            Assert.Equal("3位(↓1)", Text(view, "AnimSlots/AnimSlot3/Rank"));
            Assert.Equal("6位(↑3)", Text(view, "IconSlots/IconSlot1/HeroRankingIcon(Clone)/Rank"));
            Assert.Equal("Archer", Text(view, "IconSlots/IconSlot1/HeroRankingIcon(Clone)/NamePanel/Name"));
            Assert.Equal("7位", Text(view, "IconSlots/IconSlot2/HeroRankingIcon(Clone)/Rank"));
        }

        [Fact]
        public void AnAnimatedSlotBoundToARankedModelShowsThatModelsNumber()
        {
            _support.Login();
            SocialSupport.PutMaster("{\"type\":\"MasterSettingScreen\",\"data\":{\"id\":1,\"ScreenSettings\":[],\"CharacterSettings\":[]}}");
            var view = ShownScreen();

            // The slot's view given a model whose number and rank are already set, as a view is rebound.
            var ranked = MVVMKernelExtensions.CreateViewModel<HeroRankingAnimViewModel>();
            ranked.Num = 4;
            ranked.HeroRank = new HeroRank { Change = -2 };
            view.transform.Find("AnimSlots/AnimSlot1").GetComponentInChildren<HeroRankingAnimView>().ViewModelObject = ranked;

            Assert.Equal("4位(↓2)", Text(view, "AnimSlots/AnimSlot1/Rank"));
        }
    }
}
