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
    // The hero deck screen (the hero menu's deck button) against the in-process server stand-in's
    // answers to DECK_UPDATE_SLOT and DECK_REMOVE_HERO, and the rule that the deck prepare screen's
    // start rests on: each master hero once in the battle type's decks.
    [Collection("Engine")]
    public class HeroDeckTests : IDisposable
    {
        private readonly HeroGame _game = new HeroGame("DECK_UPDATE_SLOT", "DECK_REMOVE_HERO");

        public HeroDeckTests()
        {
            // The title scene's audio manager, which a hero icon's tap plays its sound through.
            var audio = new GameObject("AudioManager");
            audio.SetActive(false);
            audio.AddComponent<AudioManager>().Mixer = new UnityEngine.Audio.AudioMixer();
            audio.SetActive(true);
        }

        public void Dispose() { _game.Dispose(); }

        /// <summary>A tap once the last button's guard has passed, as a user's next tap comes.</summary>
        private static void Tap(Component target)
        {
            TestSupport.RunUntil(() => !ButtonCommon.IsProcessing);
            Assert.True(EventSystem.Tap(target.gameObject));
        }

        private static string[] Deck(HeroDeckViewModel deck)
        {
            return deck.BattleDeck.Slots.Select(s => s.Id).ToArray();
        }

        private static bool MarkedInDeck(HeroDeckViewModel deck, long heroId)
        {
            return deck.HeroBox.HeroList.Single(h => h.Hero.Id == heroId).IsInDeck;
        }

        [Fact]
        public void TheDeckScreenPutsAHeroInTakesOneOutAndTurnsToTheNextDeck()
        {
            var menu = new GameObject("Screen").transform.InstantiateView(Resources.Load<GameObject>("HeroMenu"), MVVMKernelExtensions.CreateViewModel<HeroMenuViewModel>());
            var opened = HeroGame.Published<OpenScreenCommand>(() => Tap(menu.transform.Find("ButtonDeck")));
            Assert.Equal(typeof(HeroDeckViewModel), opened.ContentType);

            var deck = MVVMKernelExtensions.CreateViewModel<HeroDeckViewModel>();
            var screen = new GameObject("Screen").transform.InstantiateView(Resources.Load<GameObject>("HeroDeck"), deck);
            Func<HeroIconView> kaede = () => screen.GetComponentsInChildren<HeroIconView>().FirstOrDefault(i => i.HeroIcon != null && i.HeroIcon.Hero != null && i.HeroIcon.Hero.Id == 2901);
            TestSupport.RunUntil(() => kaede() != null);
            Assert.Equal(new[] { "2201", "2202", "", "", "" }, Deck(deck));
            Assert.True(MarkedInDeck(deck, 2202));
            Assert.False(MarkedInDeck(deck, 2901));
            var slots = screen.GetComponentsInChildren<HeroDeckSlotView>();

            // Kaede from the box into the third place.
            Tap(kaede());
            Tap(slots[2]);
            TestSupport.RunUntil(() => Deck(deck)[2] == "2901");
            Assert.True(MarkedInDeck(deck, 2901));

            // Brann's place chosen, then tapped again: he leaves the deck.
            Tap(slots[1]);
            Assert.Equal(HeroDeckSlotState.Remove, deck.BattleDeck.Slots[1].State);
            Tap(slots[1]);
            TestSupport.RunUntil(() => Deck(deck)[1] == "");
            Assert.Equal(new[] { "2201", "", "2901", "", "" }, Deck(deck));
            Assert.False(MarkedInDeck(deck, 2202));

            // The next page: the campaign's second deck, its heroes marked in the box.
            Tap(screen.GetComponentInChildren<HeroBattleDeckView>().transform.Find("ButtonNext"));
            Assert.Equal((1, 4), (deck.BattleDeck.CurrentDeck, deck.BattleDeck.TotalDeck));
            Assert.Equal(new[] { "2901", "2902", "", "", "" }, Deck(deck));
            Assert.Equal((true, false), (MarkedInDeck(deck, 2902), MarkedInDeck(deck, 2201)));
        }

        [Fact]
        public void ABattleStartsOnlyWithEachMasterHeroOnceAndEveryHeroOfItsDecksThere()
        {
            var decks = Service<UserDeckService>.Instance;
            Assert.True(decks.CanStartBattle(MasterBattleType.BattleCampaign));
            Assert.False(decks.CanStartBattle(MasterBattleType.BattleRaid));

            // Kaede put into the first deck stands in the second one too.
            HeroGame.Answer("DECK_UPDATE_SLOT");
            Assert.False(decks.CanStartBattle(MasterBattleType.BattleCampaign));

            // A deck whose hero the user no longer has.
            DataService<long, UserData>.Instance.PutCache("UserDeck", 2201, Parser.GetDict(
                "{\"_id\":2201,\"userHeroIdList\":[{\"userHeroId\":2399,\"masterHeroId\":2501,\"slotIndex\":1}]}"));
            Assert.False(decks.CanStartBattle(MasterBattleType.BattleCampaign));
        }
    }
}
