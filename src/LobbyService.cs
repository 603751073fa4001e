/*
 * Client-side lobby for multiplayer battles. Each room operation builds a message with
 * BattleRealtimeBuilder and sends it through BattleRealtimeClient.SendMsg, passing the caller's
 * success and failure callbacks along. Create and join messages carry the local user's id,
 * nickname, level and avatar, plus a deck serialized to JSON by GetDeck. Search unpacks the room
 * list and records the page. Reconnection loops between a confirm popup and BattleReconnect, which
 * resumes the battle on a reply or clears the saved room id on most failures.
 */
using System;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.multi;
using UnityEngine;
using MiniJSON;
using uFrame.Kernel;

public class LobbyService : Service<LobbyService>
{
    public bool IsInBattles = false;
    public int CurrentPage = 1;
    public BattleMultiDifficultType DifficultType;
    public LobbyService()
    {
    }
    public long MultiEventId { get; set; }

    /// <summary>
    /// Maps an event's slot ids to their master slot types as strings, in the order the event lists
    /// them.
    /// </summary>
    public List<string> GetSlotsTypeByEvent(long eventId)
    {
        var result = new List<string>();
        var info = DataService<long, MasterData>.Instance.Get<MasterBattleMultiEvent>(eventId);
        foreach (var slot in info.Slots)
        {
            var slotInfo = DataService<long, MasterData>.Instance.Get<MasterPlayerMultiSlot>(slot);
            result.Add(slotInfo.SlotType.ToString());
        }
        return result;
    }

    public void CreateRoom(string name, int mem, BattleMultiDifficultType difficut, long EventId, string pass,
        MasterSlotType slotType, PlayerFilterType playerFilterType,
         SameHeroType sameTypeRequire, string message,
        Action<object> createComplete, Action<int> createFail)
    {
        // mem and slotType are cast to sbyte and the level to short to fit the message fields; the
        // deck index is the slot type's numeric value.
        byte[] DataSend = BattleRealtimeBuilder.GetDataForCreateRoom(name, (sbyte)mem, difficut, GetDeck((int)slotType),
            EventId, playerFilterType, pass, (sbyte)slotType, Service<UserInfoService>.Instance.UserInfo.Id, Service<UserInfoService>.Instance.UserInfo.Nickname,
            (short)Service<UserInfoService>.Instance.UserInfo.Level, Service<UserInfoService>.Instance.UserInfo.AvatarId, sameTypeRequire, message);

        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, createComplete, createFail);
    }

    private string GetDeck(int index = 0)
    {
        // index picks from the user's multiplayer deck list, and an index past its end throws. The
        // deck is turned into a battle deck, and its dictionary form is serialized with MiniJSON.
        var userDeck = Service<UserBattleDeckService>.Instance.GetUserBattleDeckByBattleType(MasterBattleType.BattleMulti).ListUserDeck[index];
        var battleUserDeck = Service<BattleModelService>.Instance.GetBattleUserDeckFromUserDeck(userDeck);
        return Json.Serialize(battleUserDeck.GetDict());
    }

    public void SearchRoomsWithPageAndName(int page, string name, long eventId, Action<List<Room>, int> getComplete,
        Action<int> getFail)
    {
        List<Room> rooms = new List<Room>();
        int totalPages = 0;
        byte[] DataSend = BattleRealtimeBuilder.GetDataForSearchRoom(page, name, eventId);

        Debug.Log("Search Room ne");

        // A null response or an empty buffer still reaches getComplete, with an empty list and
        // zero pages.
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, (object o) =>
        {
            if (o != null)
            {
                // The reply is cast to SearchRoomResp, so a reply of another type throws here.
                var searchRoomResp = (SearchRoomResp)o;
                if (searchRoomResp.ByteBuffer != null && searchRoomResp.ByteBuffer.Length > 0)
                {
                    for (int i = 0; i < searchRoomResp.RoomsLength; i++)
                    {
                        rooms.Add(searchRoomResp.Rooms(i).Value);
                    }
                    totalPages = searchRoomResp.TotalPage;
                }
            }

            // CurrentPage takes the requested page only once a reply arrives; the failure path
            // leaves it unchanged.
            CurrentPage = page;
            getComplete(rooms, totalPages);
            Debug.Log("****************** Room count number: " + rooms.Count + "All page: " + totalPages);
        }, (int e) =>
        {
            Debug.Log("Search room Fail");
            getFail(e);
        });

    }

    /// <summary>
    /// The battle socket connects with the first message sent on it, which waits in its queue until
    /// then, so connectComplete runs at once.
    /// </summary>
    public void Connect(Action connectComplete)
    {
        Debug.Log("waiting connect battle realtime");
        connectComplete();
    }

    public void SaveBattleMultiId(long battleId, Action onComplete = null)
    {
        Service<UserInfoService>.Instance.SaveBattleMultiId(battleId, onComplete);
    }

    public void JoinRoom(long roomId, string passCode, int slotIndex, MasterSlotType slotType, Action<object> joinComplete, Action<int> joinFail)
    {
        Debug.Log("RoomID: " + roomId);
        // Joining takes the deck at the slot type's numeric value minus one; slotIndex is the
        // chosen seat, cast to sbyte.
        byte[] DataSend = BattleRealtimeBuilder.GetDataForJoinRoom(roomId, passCode, GetDeck((int)slotType - 1), (sbyte)slotIndex, Service<UserInfoService>.Instance.UserInfo.Id,
            Service<UserInfoService>.Instance.UserInfo.Nickname, (short)Service<UserInfoService>.Instance.UserInfo.Level, Service<UserInfoService>.Instance.UserInfo.AvatarId);
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, joinComplete, joinFail);
    }

    public void LeaveRoom(long roomId, Action<object> callback = null, Action<int> callbackError = null)
    {
        Debug.Log("Leave Room: " + roomId);
        byte[] DataSend = BattleRealtimeBuilder.GetDataForLeaveRoom(roomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, callback, callbackError);
    }

    public void PlayerReady(long roomId, Action<object> callback = null, Action<int> callbackError = null)
    {
        Debug.Log("Player Ready: " + roomId);
        byte[] DataSend = BattleRealtimeBuilder.GetDataForReady(roomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, callback, callbackError);
    }

    public void PlayerUnReady(long roomId, Action<object> callback = null, Action<int> callbackError = null)
    {
        Debug.Log("Player UnReady: " + roomId);
        byte[] DataSend = BattleRealtimeBuilder.GetDataForUnReady(roomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, callback, callbackError);
    }

    public void KickPlayer(long roomId, long userId, Action<object> callback = null, Action<int> callbackError = null)
    {
        Debug.Log("Kick player: " + userId + "Roomid: " + roomId);
        byte[] DataSend = BattleRealtimeBuilder.GetDataForKick(roomId, userId);
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, callback, callbackError);
    }

    public void EditRoom(long roomId, string roomName, long EventId, PlayerFilterType playerFilterType,
        BattleMultiDifficultType difficult, string pass, SameHeroType sameTypeRequire, string message,
        Action<object> callback = null, Action<int> callbackError = null)
    {
        Debug.Log("Edit Room name to: " + roomName);
        byte[] DataSend = BattleRealtimeBuilder.GetDataForEditRoom(roomId, roomName, EventId, playerFilterType, difficult, pass, sameTypeRequire, message);
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, callback, callbackError);
    }

    public void GetRoomInfo(long roomId, Action<object> callback = null, Action<int> callbackError = null)
    {
        Debug.Log("Get room info: " + roomId);
        byte[] DataSend = BattleRealtimeBuilder.GetDataForGetRoomInfo(roomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, callback, callbackError);
    }


    /// <summary>
    /// return roomId or -1 if not in battle
    /// </summary>
    public long GetBattleMultiDidntFinish()
    {
        // Reads the room id saved on the user info; SaveBattleMultiId(-1) is how the no-battle
        // value gets written.
        return Service<UserInfoService>.Instance.UserInfo.BattleMultiRoomId;
    }

    public void LeaveLobby(Action<bool> callback)
    {
        // There is nothing to tear down, so the callback gets true right away.
        callback(true);
    }

    public void RetryWhenDisconnectedInBattleMulti(long battleMultiRoomId)
    {
        // Yes opens a waiting popup, runs Connect and then BattleReconnect; No stores -1 as the
        // saved room id.
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
        {
            Title = Localize.Get("Reconnect_Title"),

            Content = Localize.Get("Reconnect_Content"),

            TextYes = Localize.Get("Reconnect_Yes"),
            TextNo = Localize.Get("Reconnect_No"),

            CallbackYes = () =>
            {
                uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
                Connect(() =>
                {
                    // Connect calls back at once, so BattleReconnect publishes its own waiting
                    // popup before this close is published.
                    BattleReconnect(battleMultiRoomId);
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                });

            },
            CallbackNo = () =>
            {
                SaveBattleMultiId(-1);
            }
        });
    }

    public void BattleReconnect(long battleMultiRoomId)
    {
        byte[] DataSend = BattleRealtimeBuilder.GetDataForReconnect(battleMultiRoomId);
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        Service<BattleRealtimeClient>.Instance.SendMsg(DataSend, (object o) =>
        {
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            // A non-null reply is cast to BattleInfoRecv: the client switches to Battle state, the
            // battle is loaded from it and play resumes. A null reply only closes the popup.
            if (o != null)
            {
                Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Battle);
                BattleManager.Instance.InputReconnectBattleMultiPlayer((BattleInfoRecv)o);
                BattleManager.Instance.PlayBattleMultiPlayer();
            }
        }, (int e) =>
        {
            Debug.Log("Reconnect Fail: " + Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));

            // Codes 30 and 31 close the popup and bring back the reconnect prompt, code 19 does
            // nothing, and any other code clears the saved room id and shows the translated
            // message.
            if (e == 30 || e == 31)
            {
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                RetryWhenDisconnectedInBattleMulti(battleMultiRoomId);
            }
            else if (e == 19)
            {

            }
            else
            {
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                // Stores -1, the value that GetBattleMultiDidntFinish documents as not in battle.
                Service<LobbyService>.Instance.SaveBattleMultiId(-1); //makesure

                Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));

                uFrameKernel.Instance.Publish(new OpenAlertPopupCommand()
                {
                    Content = Service<BattleRealtimeCodeTranslator>.Instance.Translate(e)
                });

            }
        });
    }
}
