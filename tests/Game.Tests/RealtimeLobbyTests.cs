using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The realtime lobby through LobbySubSystemLoader, on its prefabs, against the server stand-in's
    // battle socket: the deck selection goes on to the events only with heroes in every deck, an
    // event's item opens its lobby, the lobby lists its rooms in pages and finds none for a name no
    // room has, a room's slot is joined only with its pass code, and a created room shows the second
    // player who joins it and gets ready, whereupon the host's start sends the room to battle.
    [Collection("Engine")]
    public class RealtimeLobbyTests
    {
        /// <summary>
        /// Each view gets a fresh parent object named "Layer" and is bound to the given model. Its
        /// transform is returned so Tap and Find can reach children by slash paths such as
        /// "Slots/Slot0".
        /// </summary>
        private static Transform Show(string prefab, uFrame.MVVM.ViewModels.ViewModel model)
        {
            return new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>(prefab), model).transform;
        }

        private static void Tap(Transform view, string path)
        {
            // ButtonCommon is reset before every tap. EventSystem.Tap's false result fails the
            // assertion, and a path that Find cannot resolve yields null there, so the tap never
            // happens.
            ButtonCommon.Reset();
            Assert.True(EventSystem.Tap(view.Find(path).gameObject));
        }

        /// <summary>The commands of type T published from now until done holds.</summary>
        private static List<T> Until<T>(Action act, Func<List<T>, bool> done)
        {
            // Everything the subscription sees goes into this list, in the order it is published.
            var seen = new List<T>();
            using (uFrameKernel.EventAggregator.GetEvent<T>().Subscribe(new Observer<T>(seen.Add)))
            {
                // The action runs inside the subscription, so commands it publishes at once are
                // caught along with later ones.
                act();
                // Frames are pumped until done accepts the list; the predicate sees the live list,
                // so a Count > 0 check passes on the first command.
                RealtimeGame.RunFor(() => done(seen));
            }
            // The subscription is disposed at this point, so commands published after Until
            // returns are not recorded.
            return seen;
        }

        [Fact]
        public void TheDeckSelectionGoesToTheEventsWhoseItemOpensItsLobby()
        {
            using (var game = new RealtimeGame())
            {
                // Only LobbySubSystemLoader is loaded here; no battle loader is passed.
                game.Kernel();
                var selection = MVVMKernelExtensions.CreateViewModel<LobbyDeckSelectionViewModel>();
                var view = Show("LobbyDeckSelection", selection);
                // Two panels come from UserBattleDeck 3001, whose userDecks are 3001 and 3002.
                // Deck 3002 lists hero 3001 only at slot 1, so its first icon shows hero 3001 and
                // its second is empty.
                Assert.Equal(2, selection.PanelDecks.Count);
                Assert.Equal(3001, selection.PanelDecks[1].HeroIcons[0].Hero.Id);
                Assert.Null(selection.PanelDecks[1].HeroIcons[1].Hero);

                // Single asserts that the Go tap opened exactly one screen.
                var opened = game.Data.Published<OpenScreenCommand>(() => Tap(view, "ButtonGo"));
                Assert.Equal(typeof(LobbyEventViewModel), opened.Single().ContentType);

                var events = MVVMKernelExtensions.CreateViewModel<LobbyEventViewModel>();
                var eventsView = Show("LobbyEvent", events);
                Assert.Equal(new[] { "Dragon of the Deep", "Golem of the Peak" }, events.Events.Select(e => e.Name));
                // Child 1 is the second event, "Golem of the Peak", whose row id 3002 becomes the
                // lobby service's MultiEventId.
                var lobby = game.Data.Published<OpenScreenCommand>(() => Tap(eventsView.Find("Events").GetChild(1), "ButtonGo"));
                Assert.Equal(typeof(LobbyViewModel), lobby.Single().ContentType);
                Assert.Equal(3002, Service<LobbyService>.Instance.MultiEventId);
            }
        }

        [Fact]
        public void ADeckWithoutHeroesKeepsTheSelectionWithItsMessage()
        {
            using (var game = new RealtimeGame())
            {
                // Deck 3002 gets an empty userHeroIdList before the kernel starts, so one panel
                // has no heroes.
                game.Data.User(@"{ ""UserDeck"": { ""3002"": { ""_id"": 3002, ""userFormationId"": 3001, ""userHeroIdList"": [] } } }");
                game.Kernel();
                var view = Show("LobbyDeckSelection", MVVMKernelExtensions.CreateViewModel<LobbyDeckSelectionViewModel>());

                var opened = new List<OpenScreenCommand>();
                // The outer capture collects the retry popup and the inner one collects screen
                // openings from the same tap, so an empty opened list shows the selection stayed
                // put.
                var retry = game.Data.Published<OpenRetryPopupCommand>(() => opened.AddRange(game.Data.Published<OpenScreenCommand>(() => Tap(view, "ButtonGo"))));
                Assert.Empty(opened);
                Assert.Equal(Localize.Get("EditDeck_No_Hero_In_Deck_Realtime_Content"), retry.Single().Content);
            }
        }

        [Fact]
        public void TheLobbyListsItsRoomsInPagesAndFindsNoneForANameNoRoomHas()
        {
            // The six rooms get owner ids 9101 to 9106, all under event 3001. Pages hold five
            // rooms, so page 1 lists "Dragon hunt" to "Quick clear" and page 2 lists only "Last
            // call".
            var rooms = string.Join(",", new[] { "Dragon hunt", "Deep sea raid", "Night raid", "Morning run", "Quick clear", "Last call" }
                .Select((name, i) => "{ \"name\": \"" + name + "\", \"eventId\": 3001, \"owner\": { \"userId\": " + (9101 + i) + ", \"name\": \"Aoi\" } }"));
            using (var game = new RealtimeGame("{ \"rooms\": [ " + rooms + " ] }"))
            {
                game.Kernel();
                Service<LobbyService>.Instance.MultiEventId = 3001;
                var lobby = MVVMKernelExtensions.CreateViewModel<LobbyViewModel>();
                // Shown, it waits for the battle socket and closes its waiting popup once connected.
                Transform view = null;
                // Show runs inside the capture, so the waiting popup's close, raised once the
                // battle socket connects, is recorded.
                var closed = game.Data.Published<CloseWaitingPopupCommand>(() => view = Show("Lobby", lobby));
                Assert.NotEmpty(closed);

                Tap(view, "ButtonRefresh");
                RealtimeGame.RunFor(() => lobby.CurrentPage == 1 && lobby.RoomInfo.Count == 5);
                Assert.Equal("Dragon hunt", lobby.RoomInfo[0].Name);
                Assert.Equal(2, lobby.RoomInfo[0].MaxMember);
                Tap(view, "ButtonNext");
                RealtimeGame.RunFor(() => lobby.CurrentPage == 2 && lobby.RoomInfo.Count == 1);
                Assert.Equal("Last call", lobby.RoomInfo[0].Name);

                view.Find("InputRoomName").GetComponent<InputField>().text = "no such room";
                Tap(view, "ButtonSearch");
                // A search goes back to page 1; a name no room has leaves RoomInfo empty.
                RealtimeGame.RunFor(() => lobby.CurrentPage == 1);
                Assert.Empty(lobby.RoomInfo);
            }
        }

        [Fact]
        public void ARoomWithAPassCodeIsJoinedOnlyWithIt()
        {
            // The guest deck is embedded as a quoted, escaped JSON string, because
            // JsonConvert.ToString encodes a string value.
            var owner = "{ \"userId\": 9101, \"name\": \"Aoi\", \"level\": 12, \"deck\": " + Newtonsoft.Json.JsonConvert.ToString(RealtimeGame.GuestDeck) + " }";
            using (var game = new RealtimeGame("{ \"rooms\": [ { \"name\": \"Night raid\", \"eventId\": 3001, \"passCode\": \"4321\", \"owner\": " + owner + " } ] }"))
            {
                game.Kernel();
                Service<LobbyService>.Instance.MultiEventId = 3001;
                // The battle client is put into its Init state before the join is tapped.
                Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Init);
                var row = MVVMKernelExtensions.CreateViewModel<RoomInfoViewModel>();
                row.RoomId = 1;
                var rowView = Show("RoomInfo", row);
                var popup = Until<OpenPopupCommand>(() => Tap(rowView, "ButtonJoin"), seen => seen.Count > 0).Single();
                Assert.Equal(typeof(SlotSelectViewModel), popup.ContentType);

                var slots = MVVMKernelExtensions.CreateViewModel<SlotSelectViewModel>();
                // The popup command's callback is given the new model by hand, since Show only
                // binds the view.
                popup.OnCreatedViewModel(slots);
                var view = Show("SlotSelect", slots);
                Assert.True(slots.NeedPass);
                // Slot 0 is held by the owner and slot 1 is free. Tapping the full slot selects
                // nothing, while the free slot is event 3001's second slot (row 3002, SlotType
                // Atk1).
                Assert.Equal(new[] { SlotStatus.Full, SlotStatus.Free }, slots.Slots.Select(s => s.SlotPlayerStatus));
                Tap(view, "Slots/Slot0");
                Assert.False(slots.Slots[0].IsSelected);
                Tap(view, "Slots/Slot1");
                Assert.Equal(MasterSlotType.Atk1, slots.CurrentChooseSlotType);

                view.Find("InputPassword").GetComponent<InputField>().text = "1111";
                var opened = new List<OpenScreenCommand>();
                // With the wrong code, Until waits for the top layer to close, and the empty
                // opened list shows no room screen came with it.
                Until<CloseTopLayerCommand>(() => opened.AddRange(game.Data.Published<OpenScreenCommand>(() => Tap(view, "ButtonGo"), 0)), seen => seen.Count > 0);
                Assert.Empty(opened);

                view.Find("InputPassword").GetComponent<InputField>().text = "4321";
                // The same tap with the room's own code "4321" opens the room's detail screen.
                var room = Until<OpenScreenCommand>(() => Tap(view, "ButtonGo"), seen => seen.Count > 0).Single();
                Assert.Equal(typeof(RoomInfoDetailViewModel), room.ContentType);
            }
        }

        [Fact]
        public void ACreatedRoomShowsTheGuestWhoJoinsAndGetsReadyAndTheStartSendsItToBattle()
        {
            using (var game = new RealtimeGame())
            using (var guest = new RealtimeGame.Player(game.Port))
            {
                game.Kernel();
                Service<LobbyService>.Instance.MultiEventId = 3001;
                Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Init);
                var create = Show("CreateRoom", MVVMKernelExtensions.CreateViewModel<CreateRoomViewModel>());
                // The host's panel choices are the slot types of event 3001's two slots, rows 3001
                // (Def) and 3002 (Atk1).
                Assert.Equal(new[] { "Def", "Atk1" }, create.Find("HostPanel").GetComponent<Dropdown>().options.Select(o => o.text));
                create.Find("InputRoomName").GetComponent<InputField>().text = "Dragon hunt";
                var opened = Until<OpenScreenCommand>(() => Tap(create, "ButtonCreate"), seen => seen.Count > 0).Single();
                Assert.Equal(typeof(RoomInfoDetailViewModel), opened.ContentType);

                var room = MVVMKernelExtensions.CreateViewModel<RoomInfoDetailViewModel>();
                // As in the pass code test, the command's callback gets the model before the view
                // is shown.
                opened.OnCreatedViewModel(room);
                var view = Show("RoomInfoDetail", room);
                Assert.True(room.IsHost);
                // The host is "Kai", the nickname in UserInfo; the second seat stays empty until a
                // guest joins.
                Assert.Equal("Kai", room.Players[0].PlayerName);
                Assert.True(room.Players[1].IsEmpty);
                var roomId = room.RoomMsg.RoomInfo.Value.RoomId;

                guest.Send(BattleRealtimeBuilder.GetDataForJoinRoom(roomId, "", RealtimeGame.GuestDeck, 1, 2, "Rin", 8, 0));
                RealtimeGame.RunFor(() => room.Players.Count == 2 && room.Players[1].PlayerName == "Rin");
                Assert.False(room.Players[1].IsReady);
                // While the guest is not ready, the host's ButtonReady cannot be pressed.
                Assert.False(view.Find("ButtonReady").GetComponent<Button>().interactable);
                // The guest's hero comes from GuestDeck, whose only hero has masterId 3001.
                Assert.Equal(3001, room.Players[1].UserHeroes.Single().MasterId);

                guest.Send(BattleRealtimeBuilder.GetDataForReady(roomId));
                RealtimeGame.RunFor(() => room.Players[1].IsReady);
                Assert.True(view.Find("ButtonReady").GetComponent<Button>().interactable);

                // For the host, ButtonReady acts as the start: the guest is then sent ROOM_GO and
                // the battle input data becomes multi.
                Tap(view, "ButtonReady");
                guest.Wait(SubCmd.ROOM_GO);
                RealtimeGame.RunFor(() => BattleManager.Instance.BattleInputData is BattleMultiInputData);
                var battle = (BattleMultiInputData)BattleManager.Instance.BattleInputData;
                Assert.Equal(roomId, battle.RoomId);
                // The players' user ids come out in seat order, host first and guest second.
                Assert.Equal(new long[] { 1, 2 }, battle.Players.Select(p => p.SlotPlayer.Player.Value.UserId));
            }
        }

        /// <summary>
        /// The Observer class adapts an Action to IObserver so that Until can subscribe with a
        /// list's Add. An error on the stream is rethrown into the test, and completion is ignored.
        /// </summary>
        private sealed class Observer<T> : IObserver<T>
        {
            private readonly Action<T> _next;
            public Observer(Action<T> next) { _next = next; }
            public void OnNext(T value) { _next(value); }
            public void OnError(Exception error) { throw error; }
            public void OnCompleted() { }
        }
    }
}
