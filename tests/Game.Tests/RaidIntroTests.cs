/*
 * Marks a raid as new and checks that the raid check publishes exactly one popup command for the
 * intro and clears the pending raid. The test then builds the intro view itself from that
 * command's view model, and taps skip while watching for the confirm popup.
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
    // The raid intro: a raid boss that a battle found opens its intro at the raid check of the task
    // sequence; skipping it plays out to the question whether to share the raid.
    [Collection("Engine")]
    public class RaidIntroTests : IDisposable
    {
        private readonly ModesGame _game = new ModesGame();

        public void Dispose() { _game.Dispose(); }

        [Fact]
        public void AFoundRaidOpensItsIntroWhoseSkipAsksToShareIt()
        {
            _game.User(@"{ ""UserInfo"": { ""1"": { ""_id"": 1, ""level"": 1 } } }");
            // Made before the intro view is instantiated, since some views play through the audio
            // manager.
            _game.Audio();
            _game.Kernel(typeof(CommonSubSystemLoader), typeof(RaidBossSubSystemLoader));

            var raid = new RaidStage { Id = 5, BossLevel = 12 };
            Service<RaidService>.Instance.HasNewRaid(raid);
            var opened = _game.Published<OpenPopupCommand>(() => Service<RaidService>.Instance.CheckConfirmRaid()).Single();
            Assert.Equal(typeof(RaidIntroViewModel), opened.ContentType);
            Assert.Null(Service<RaidService>.Instance.newRaid);

            var intro = MVVMKernelExtensions.CreateViewModel<RaidIntroViewModel>();
            // The command's own setup runs on this view model before the view binds it, so the
            // level shown comes from the raid's BossLevel of 12.
            opened.OnCreatedViewModel(intro);
            var view = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("RaidIntro"), intro);
            Assert.Equal("Lv.12", view.transform.Find("Level").GetComponent<TMPro.TextMeshProUGUI>().text);

            // Sixty frames rather than the default five give the skip time to play out until the
            // confirm popup is published.
            var asked = _game.Published<OpenConfirmPopupCommand>(() => EventSystem.Tap(view.transform.Find("ButtonSkip").gameObject), 60);
            Assert.Equal(Localize.Get("RAID_SHARE_RAID_MESSAGE"), asked.Single().Content);
        }
    }
}
