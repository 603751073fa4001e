/*
 * Checks the challenge menu from the banner to the arena. OpenScreen by view model name publishes
 * an OpenScreenCommand for the menu. The menu's arena button publishes nothing until a MasterArena
 * record exists. A tab button on the arena view sends OnArenaTabChange carrying the tab and the
 * arena view model as sender.
 */
using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    // The challenge menu: its news banner opens it; its arena button opens the arena once the arena's
    // master data is there; the arena's view (its generated base) sends each command with its tab.
    [Collection("Engine")]
    public class ChallengeMenuTests : IDisposable
    {
        private readonly ModesGame _game = new ModesGame();

        public void Dispose() { _game.Dispose(); }

        [Fact]
        public void TheBannerOpensTheMenuWhoseArenaButtonOpensTheArena()
        {
            _game.Kernel(typeof(CommonSubSystemLoader));

            var banner = _game.Published<OpenScreenCommand>(() => MonsterSingleton.OpenScreen("ChallengeMenuViewModel"));
            Assert.Equal(typeof(ChallengeMenuViewModel), banner.Single().ContentType);

            var menu = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("ChallengeMenu"), MVVMKernelExtensions.CreateViewModel<ChallengeMenuViewModel>());
            var arenaButton = menu.transform.Find("ButtonArena").gameObject;
            // No MasterArena record is loaded yet, so tapping the arena button must publish no
            // screen.
            Assert.Empty(_game.Published<OpenScreenCommand>(() => EventSystem.Tap(arenaButton)));

            _game.Master(@"{ ""type"": ""MasterArena"", ""id"": 1, ""data"": { ""id"": 1, ""Grades"": [], ""RankingRewards"": [] } }");
            // ButtonCommon is reset before each later tap, so every tap starts from the same
            // button state.
            ButtonCommon.Reset();
            var opened = _game.Published<OpenScreenCommand>(() => EventSystem.Tap(arenaButton));
            Assert.Equal(typeof(ArenaViewModel), opened.Single().ContentType);

            var arenaModel = MVVMKernelExtensions.CreateViewModel<ArenaViewModel>();
            var arena = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("Arena"), arenaModel);
            OnArenaTabChangeCommand tab = null;
            // OnArenaTabChange is subscribed with an IObserver, so ActionObserver wraps the
            // lambda; tab keeps the last command received.
            arenaModel.OnArenaTabChange.Subscribe(new ActionObserver<OnArenaTabChangeCommand>(c => tab = c));
            ButtonCommon.Reset();
            EventSystem.Tap(arena.transform.Find("ButtonTabRank").gameObject);
            Assert.Equal(ArenaTabType.Rank, tab.Argument);
            Assert.Same(arenaModel, tab.Sender);
        }

        /// <summary>
        /// A minimal observer that passes each value to the given action and ignores errors and
        /// completion.
        /// </summary>
        private sealed class ActionObserver<T> : IObserver<T>
        {
            private readonly Action<T> _next;
            public ActionObserver(Action<T> next) { _next = next; }
            public void OnNext(T value) { _next(value); }
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
