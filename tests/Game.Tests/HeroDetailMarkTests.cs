using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using Xunit;

namespace Game.Tests
{
    // The hero detail popup's lock and change of leader, against the in-process server stand-in
    // (HERO_SET_LEADER makes Boro the leader): once an answer is applied, the list's icon that
    // opened the popup shows whether the hero stands in a deck.
    [Collection("Engine")]
    public class HeroDetailMarkTests : IDisposable
    {
        private readonly HeroGame _game = new HeroGame("HERO_SET_LEADER");

        public void Dispose() { _game.Dispose(); }

        /// <summary>The detail popup of that hero, opened from its icon in the list, the icon marked as given.</summary>
        private static PopupHeroDetailViewModel DetailFrom(long heroId, bool markedInDeck)
        {
            var hero = DataService<long, UserData>.Instance.Get<UserHero>(heroId);
            var icon = MVVMKernelExtensions.CreateViewModel<HeroIconViewModel>();
            icon.Hero = hero;
            icon.Data = new HeroIconData { Hero = hero, DataType = HeroIconDataType.UserHero };
            icon.IsInDeck = markedInDeck;
            var detail = MVVMKernelExtensions.CreateViewModel<PopupHeroDetailViewModel>();
            detail.UserHero = hero;
            detail.RefIcon = icon;
            detail.Execute(new InitPopupCommonCommand());
            return detail;
        }

        [Fact]
        public void LockingAHeroInADeckKeepsItsInDeckMark()
        {
            var detail = DetailFrom(2901, true);
            detail.Execute(new LockHeroCommand { IsLock = true });
            TestSupport.RunUntil(() => detail.RefIcon.IsLock);

            Assert.True(detail.RefIcon.IsInDeck);
        }

        [Fact]
        public void MakingAHeroInNoDeckTheLeaderLeavesItsIconUnmarked()
        {
            var detail = DetailFrom(2302, true);
            var opened = HeroGame.Published<OpenPopupCommand>(() => detail.Execute(new ChangeLeaderCommand()));
            var change = MVVMKernelExtensions.CreateViewModel<ChangeLeaderViewModel>();
            opened.OnCreatedViewModel(change);
            change.CallbackYes(null);
            TestSupport.RunUntil(() => detail.RefIcon.IsLeader);

            Assert.False(detail.RefIcon.IsInDeck);
        }
    }
}
