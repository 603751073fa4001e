using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The realtime battle: a started room's battle, its scene loaded by the layer manager, runs on the
    // ticks the server stand-in relays to both players and its end goes back to the lobby; a skill
    // icon's pick goes to the server, which relays it to both players in its next tick, and the team's
    // next turn casts it to its end; a player whose socket closes is shown disconnected, and the battle
    // waits; a battle whose own socket closes is paused. The callback that takes it back to the lobby
    // is added once the battle is won, when its tick stands still, and still comes due.
    [Collection("Engine")]
    public class RealtimeBattleTests
    {
        private static void Tap(Component view, string path)
        {
            ButtonCommon.Reset();
            Assert.True(EventSystem.Tap(view.transform.Find(path).gameObject));
        }

        /// <summary>
        /// The host creates a room from the lobby's create popup, the guest joins it and gets ready,
        /// the host starts it and both have loaded the battle: the battle's view model, its room's id.
        /// </summary>
        private static BattleSpecialBossRealtimeViewModel StartedBattle(RealtimeGame game, RealtimeGame.Player guest, out long roomId)
        {
            game.Scenes(typeof(LobbySubSystemLoader), typeof(BattleSubSystemLoader));
            Service<LobbyService>.Instance.MultiEventId = 3001;
            Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Init);
            uFrameKernel.Instance.Publish(new OpenPopupCommand { ContentType = typeof(CreateRoomViewModel) });
            RealtimeGame.RunFor(() => CommonScene.Shown<CreateRoomView>() != null);
            var create = CommonScene.Shown<CreateRoomView>();
            create.transform.Find("InputRoomName").GetComponent<InputField>().text = "Dragon hunt";
            Tap(create, "ButtonCreate");
            RealtimeGame.RunFor(() => CommonScene.Shown<RoomInfoDetailView>() != null);
            var room = CommonScene.Shown<RoomInfoDetailView>();
            roomId = room.RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId;

            guest.Send(BattleRealtimeBuilder.GetDataForJoinRoom(roomId, "", RealtimeGame.GuestDeck, 1, 2, "Rin", 8, 0));
            guest.Send(BattleRealtimeBuilder.GetDataForReady(roomId));
            RealtimeGame.RunFor(() => room.RoomInfoDetail.Players.Count == 2 && room.RoomInfoDetail.Players[1].IsReady);
            Tap(room, "ButtonReady");
            guest.Wait(SubCmd.ROOM_GO);
            guest.Send(BattleRealtimeBuilder.GetDataForLoadBattleDone(roomId));
            RealtimeGame.RunFor(() => CommonScene.Shown<BattleSpecialBossRealtimeView>() != null);
            var battle = (BattleSpecialBossRealtimeViewModel)CommonScene.Shown<BattleSpecialBossRealtimeView>().Battle;
            RealtimeGame.RunFor(() => battle.Tick > 0);
            return battle;
        }

        [Fact]
        public void AStartedRoomsBattleRunsOnTheRelayedTicksAndItsEndGoesBackToTheLobby()
        {
            using (var game = new RealtimeGame())
            using (var guest = new RealtimeGame.Player(game.Port))
            {
                long roomId;
                var battle = StartedBattle(game, guest, out roomId);
                Assert.Equal(new[] { "Kai", "Rin" }, battle.Players.Select(p => p.Name));

                var unloaded = new List<UnloadBattleLayerCommand>();
                var opened = game.Data.Published<OpenScreenCommand>(() => unloaded.AddRange(game.Data.Published<UnloadBattleLayerCommand>(() =>
                {
                    RealtimeGame.RunFor(() => battle.BattleState == BattleState.BattleIsWin, 60);
                    Assert.True(guest.Count(SubCmd.BATTLE_RECEIVE_TICK) >= battle.Tick);
                    guest.Send(BattleRealtimeBuilder.GetDataForFinish(roomId, (sbyte)BattleState.BattleIsWin));
                    guest.Wait(SubCmd.BATTLE_RECEIVE_ALL_FINISHED);
                    RealtimeGame.RunFor(() => CommonScene.Shown<BattleSpecialBossRealtimeView>() == null);
                })));
                Assert.Equal(typeof(LobbyViewModel), opened.Single().ContentType);
                Assert.NotEmpty(unloaded);
            }
        }

        [Fact]
        public void ABattleWhosePanelsUltimateSummonsStartsWithItsTeamsAndItsCoop()
        {
            using (var game = new RealtimeGame())
            using (var guest = new RealtimeGame.Player(game.Port))
            {
                // The panels' and the co-op's animator: its Skill1 animation, their ultimate's, summons,
                // so each is asked its rarity while it is made, before any hero has joined it.
                game.Data.Master(@"{ ""type"": ""MasterPlayerMultiSlot"", ""id"": 3003, ""data"": { ""id"": 3003, ""Name"": ""Together"", ""SkillsActive"": [ 3002 ], ""Animator"": 3001, ""SlotType"": ""None"" } },
                    { ""type"": ""MasterAnimator"", ""id"": 3001, ""data"": { ""id"": 3001, ""Name"": ""Striker"", ""AdditionalSpines"": [], ""Animations"": [ 3001, 3002, 3003 ] } },
                    { ""type"": ""MasterAnimation"", ""id"": 3003, ""data"": { ""id"": 3003, ""Name"": ""skill1"", ""Type"": ""Skill1"", ""Duration"": 1.0, ""Events"": [ { ""Time"": 0.5, ""Type"": ""Summon"" } ], ""ProjectileEvents"": [] } }");
                long roomId;
                var battle = StartedBattle(game, guest, out roomId);
                Assert.Equal(2, battle.TeamPlayers.Count);
                Assert.NotNull(battle.COOPBattle);
                var skill = battle.TeamPlayers[0].SkillsActive.Single();
                Assert.Same(skill.MasterSkill, skill.SkillDealDamageActual);
                skill = battle.COOPBattle.SkillsActive.Single();
                Assert.Same(skill.MasterSkill, skill.SkillDealDamageActual);
            }
        }

        [Fact]
        public void ASkillIconTappedSendsThePickWhichTheServerRelaysToBothPlayersInItsTick()
        {
            using (var game = new RealtimeGame())
            using (var guest = new RealtimeGame.Player(game.Port))
            {
                long roomId;
                var battle = StartedBattle(game, guest, out roomId);
                var icon = CommonScene.Shown<BattleSpecialBossRealtimeView>().GetComponentsInChildren<SkillBattleIconView>().First(v => v.gameObject.activeInHierarchy);
                var skill = icon.SkillBattleIcon.SkillBattleData;
                ButtonCommon.Reset();
                Assert.True(EventSystem.Tap(icon.gameObject));

                var tick = guest.Wait(SubCmd.BATTLE_RECEIVE_TICK, m => m.Data<TickRecv>().Value.SkillsLength > 0).Data<TickRecv>().Value;
                Assert.Equal((skill.Caster.Index, skill.Index), ((int)tick.Skills(0).Value.HeroIndex, (int)tick.Skills(0).Value.SkillIndex));
                RealtimeGame.RunFor(() => battle.GetTeam1StackSkill().Contains(skill));

                // The team's turn casts it: the ultimate leaves the stack as it starts, and its
                // animation plays to its end, its hit dealt with the team's stats (its heroes' best).
                RealtimeGame.RunFor(() => !battle.GetTeam1StackSkill().Contains(skill));
                RealtimeGame.RunFor(() => skill.Caster.CurrentAnimation == null);
                Assert.True(battle.HeroesEnemy.Single().IsDead);
                RealtimeGame.RunFor(() => battle.BattleState == BattleState.BattleIsWin, 30);
            }
        }

        [Fact]
        public void APlayerWhoseSocketClosesIsShownDisconnectedAndTheBattleWaits()
        {
            using (var game = new RealtimeGame())
            {
                long roomId;
                BattleSpecialBossRealtimeViewModel battle;
                using (var guest = new RealtimeGame.Player(game.Port))
                {
                    battle = StartedBattle(game, guest, out roomId);
                }

                var rin = battle.Players.Single(p => p.Name == "Rin");
                RealtimeGame.RunFor(() => rin.Visible);
                Assert.Equal("Disconnected", rin.DisplayStatus);
                Assert.False(battle.Players.Single(p => p.Name == "Kai").Visible);
                Assert.True(CommonScene.Shown<BattleSpecialBossRealtimeView>().PopupShowWaiting.activeSelf);
                Assert.False(battle.IsRunning);
                // No tick comes while Rin is away: the battle stands still for five ticks' time.
                var tick = battle.Tick;
                System.Threading.Thread.Sleep(500);
                EngineLoop.RunFrames(5);
                Assert.Equal(tick, battle.Tick);
            }
        }

        [Fact]
        public void ABattleWhoseOwnSocketClosesIsPaused()
        {
            using (var game = new RealtimeGame())
            using (var guest = new RealtimeGame.Player(game.Port))
            {
                long roomId;
                var battle = StartedBattle(game, guest, out roomId);
                Assert.True(battle.IsRunning);

                // The host's own link drops: its battle socket closes under it.
                var hidden = BindingFlags.NonPublic | BindingFlags.Instance;
                var client = (RealtimeClient)typeof(BattleRealtimeClient).GetField("_client", hidden).GetValue(Service<BattleRealtimeClient>.Instance);
                var socket = (WebSocketSharp.WebSocket)typeof(RealtimeNamespace.ConnectionManager).GetField("_webSocket", hidden).GetValue(client.ConnectionManager);
                socket.Close();
                RealtimeGame.RunFor(() => client.ConnectionManager.State == RealtimeNamespace.ConnectionState.Disconnect, 5);
                Assert.False(battle.IsRunning);
            }
        }

        [Fact]
        public void ACallbackAddedOnceTheBattleIsWonComesDueThoughItsTickStandsStill()
        {
            UnityEngine.EngineLoop.Reset();
            var battle = Core.MVVM.MVVM.CreateViewModel<BattleViewModel>();
            battle.TickInterval = 0.1f;
            battle.BattleState = BattleState.BattleIsWin;
            battle.Tick = 125;
            bool back = false;
            battle.AddCallBack(0.2f, () => back = true);

            battle.UpdateCallBack();
            battle.UpdateCallBack();
            Assert.False(back);
            battle.UpdateCallBack();
            Assert.True(back);
            Assert.Equal(125, battle.Tick);
        }
    }
}
