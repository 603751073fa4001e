/*
 * Runs the room screen of a multiplayer lobby: it binds the room's details and players, listens to
 * the realtime client for room updates, kicks, connection close and the start of battle, and sends
 * ready, unready, leave and edit requests. Listeners are registered each time the screen is shown
 * after the first bind and removed when it is hidden. The realtime client's role is set to owner
 * or member whenever room data arrives. Incoming RoomUpdateRecv messages replace RoomMsg and
 * re-run the room and player load commands, and the ROOM_GO notice builds per-player battle data
 * and hands it to BattleManager. After a battle, showing the screen fetches the room from the
 * server, retrying every second on failure.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using com.lanbeto.aya2.flatbuffers.multi;

public class RoomInfoDetailView : RoomInfoDetailViewBase
{
    /// <summary>
    /// Handle returned by OnClose, kept so RemoveRegisterEvenReceiveMsg can unregister the same
    /// close callback.
    /// </summary>
    private int onCloseId;

    public Button BtnReady;
    public GameObject BtnEditRoom;
    public Text TxtButtonReady;
    public Text RoomName;

    private string txtStart = "Start";
    private string txtReady = "Ready";
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // IsInited lives on the view model, so the first bind registers listeners and loads data
        // once; later shows go through VisibleChanged instead.
        if (!RoomInfoDetail.IsInited)
        {
            LoadWhenInitDone();
            RoomInfoDetail.IsInited = true;
        }
    }

    private void LoadWhenInitDone()
    {
        // Registration reads RoomMsg to pick the owner or member role, so RoomMsg must already be
        // set when the screen first binds or is shown.
        RegisterEvenReceiveMsg();
        RoomInfoDetail.ExecuteLoadRoomInfo();
        RoomInfoDetail.ExecuteLoadAllPlayers();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (RoomInfoDetail.IsInited)
        {
            if (arg1)
            {               
                LoadWhenInitDone();
                // Reaching a visible room screen marks the player as out of battle; the ROOM_GO
                // handler sets this back to true.
                Service<LobbyService>.Instance.IsInBattles = false;
                if (RoomInfoDetail.IsReturnFromBattle)
                {
                    RoomInfoDetail.IsReturnFromBattle = false;
                    // GetRoom is declared null first so the lambda can call itself from the retry
                    // timer below.
                    System.Action GetRoom = null;
                    GetRoom = () =>
                    {
                        Debug.Log("test----------: " + RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId);
                        Service<LobbyService>.Instance.GetRoomInfo(RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId, o =>
                         {
                             Debug.Log("GetRoom ok");
                             if(o!=null)
                             refeshData((RoomUpdateRecv)o);
                         },
                        e =>
                        {
                            Debug.Log((Service<BattleRealtimeCodeTranslator>.Instance.Translate(e)));
                            System.IDisposable disposable = null;
                            // On failure, the same room request is retried after 1000 ms as long
                            // as the application is still playing. The timer subscription disposes
                            // itself after it fires, so each failure schedules a single retry.
                            disposable = Observable.Timer(System.TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
                            {
                                if (Application.isPlaying)
                                {
                                    GetRoom();
                                }
                                disposable.Dispose();
                            });
                        });
                    };
                    GetRoom();
                }
                else
                {
                    // Without a battle to return from, the loads run again after the ones already
                    // started by LoadWhenInitDone above.
                    RoomInfoDetail.ExecuteLoadRoomInfo();
                    RoomInfoDetail.ExecuteLoadAllPlayers();
                }
            }
            else
            {
                // Hiding the screen removes the close handler and the three room notices
                // registered on show.
                RemoveRegisterEvenReceiveMsg();
            }
        }
    }

    private void RegisterEvenReceiveMsg()
    {
        // The local user owns the room when the room's OwnerId equals their user id; the realtime
        // client's state follows that role.
        if (RoomInfoDetail.RoomMsg.RoomInfo.Value.OwnerId == Service<UserInfoService>.Instance.UserInfo.Id)
        {
            Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Owner);
        }
        else
        {
            Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Member);
        }

        // If the realtime connection closes, the player is sent back to the lobby screen.
        onCloseId = Service<BattleRealtimeClient>.Instance.OnClose(
            () =>
            {
                this.Publish(new OpenScreenCommand() { ContentType = typeof(LobbyViewModel) });
            }
        );

        // Each room update replaces the stored message and reloads room and player data through
        // refeshData.
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.ROOM_RECEIVE_UPDATE, o =>
        {
            Debug.Log("recieev update");
            RoomUpdateRecv MsgRec = (RoomUpdateRecv)o;
            refeshData(MsgRec);                       
        }); 

        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.ROOM_RECEIVE_KICK, o =>
        {
            Debug.Log("recieev kick");
            this.Publish(new OpenScreenCommand() { ContentType = typeof(LobbyViewModel) });
        });

        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.ROOM_GO, o =>
        {
            Debug.Log("Go battle");
            // IsReturnFromBattle makes the next show of this screen fetch fresh room data from the
            // server instead of reusing RoomMsg.
            Service<LobbyService>.Instance.IsInBattles = true;
            RoomInfoDetail.IsReturnFromBattle = true;
            Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Battle);
            // Battle setup waits until the room id has been saved through the lobby service. Each
            // player's multi data, formation, heroes and hero slots then become one
            // PlayerRealtimeBattle, in the order of RoomInfoDetail.Players. The event from
            // MultiEventId, with its difficulty-based mode, is passed to BattleManager before play
            // starts.
            Service<LobbyService>.Instance.SaveBattleMultiId(RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId, () =>
            {
                var playerRealtimeBattles = new List<PlayerRealtimeBattle>();

                foreach (var player in RoomInfoDetail.Players)
                {
                    var _playerRealtime = Service<BattleModelService>.Instance.CreatePlayerRealtimeBattle(player.PlayerMulti, player.UserFormation, player.UserHeroes, player.UserHeroSlots);
                    playerRealtimeBattles.Add(_playerRealtime);
                }

                var _event = DataService<long, MasterData>.Instance.Get<MasterBattleMultiEvent>(Service<LobbyService>.Instance.MultiEventId);

                BattleManager.Instance
                        .InputBattleMultiPlayer(RoomInfoDetail.RoomMsg, playerRealtimeBattles, _event,
                        Service<UserBattleRealtimeService>.Instance.GetBattleRealtimeMode(_event,
                         Service<LobbyService>.Instance.DifficultType));
                BattleManager.Instance.PlayBattleMultiPlayer();
            });
        });

        Debug.Log("RegisterEvenReceiveMsg");
    }

    private void RemoveRegisterEvenReceiveMsg()
    {
        Service<BattleRealtimeClient>.Instance.RemoveOnClose(onCloseId);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.ROOM_RECEIVE_UPDATE);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.ROOM_RECEIVE_KICK);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.ROOM_GO);
        Debug.Log("RemoveRegisterEvenReceiveMsg");

    }

    public void LeaveRoom()
    {
        this.Publish(new OpenWaitingPopupCommand());
        // On success the waiting popup and top layer close and the lobby opens; on failure only
        // the waiting popup closes and the player stays in the room.
        Service<LobbyService>.Instance.LeaveRoom(RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId, o =>
        {
            Debug.Log("Leave Room Done: " + RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId);
            this.Publish(new CloseWaitingPopupCommand());
            this.Publish(new CloseTopLayerCommand());
            this.Publish(new OpenScreenCommand() { ContentType = typeof(LobbyViewModel) });
        }, e =>
        {
            this.Publish(new CloseWaitingPopupCommand());
        });
    }
    /// <summary>
    /// Shared by the update notice and the post-battle fetch: it stores the new message, works out
    /// the owner or member role again from it, and reloads room and player data.
    /// </summary>
    private void refeshData(RoomUpdateRecv roomInfoDetail)
    {
        RoomInfoDetail.RoomMsg = roomInfoDetail;
        if (RoomInfoDetail.RoomMsg.RoomInfo.Value.OwnerId == Service<UserInfoService>.Instance.UserInfo.Id)
        {
            Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Owner);
        }
        else
        {
            Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Member);
        }
        RoomInfoDetail.ExecuteLoadRoomInfo();
        RoomInfoDetail.ExecuteLoadAllPlayers();
        CheckEnableButtonStart(BtnReady);
    }

    public override void LoadAllPlayersExecuted(LoadAllPlayersCommand command)
    {
        base.LoadAllPlayersExecuted(command);
    }

    public override void PlayersAdded(uFrame.MVVM.Views.ViewBase view)
    {
        base.PlayersAdded(view);
    }

    public override void PlayersRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.PlayersRemoved(view);
        Destroy(view.gameObject);
    }

    public override void RoomNameChanged(string arg1)
    {
        base.RoomNameChanged(arg1);
        RoomName.text = arg1;
    }

    public override void IsHostChanged(bool arg1)
    {
        base.IsHostChanged(arg1);
        // Only the host sees the edit button. The host's main button reads Start and is enabled
        // once the ready count check passes, while a non-host's button reads Ready and is always
        // enabled.
        BtnEditRoom.SetActive(arg1);
        if (arg1)
        {
            TxtButtonReady.text = txtStart;
            if (CheckEnableButtonStart(BtnReady))
            {
                EnableButton(BtnReady);
            }
            else
            {
                DisableButton(BtnReady);
            }
        }
        else
        {
            TxtButtonReady.text = txtReady;
            EnableButton(BtnReady);
        }
    }

    public void StartOrReadyPress()
    {
        // The state comes from the player flagged IsOwner. If none is flagged it stays UNREADY, so
        // the press sends a ready request; any state other than UNREADY or READY sends nothing.
        PlayerState playerState = PlayerState.UNREADY;
        foreach (var player in RoomInfoDetail.Players)
        {
            if (player.IsOwner)
            {
                playerState = (PlayerState)player.PlayerMulti.State;
            }
        }

        if (playerState == PlayerState.UNREADY)
        {
            Ready();
        }
        else
        if (playerState == PlayerState.READY)
        {
            UnReady();
        }
    }

    void Ready()
    {
        this.Publish(new OpenWaitingPopupCommand());
        Service<LobbyService>.Instance.PlayerReady(RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId, o =>
        {
            this.Publish(new CloseWaitingPopupCommand());
            TxtButtonReady.text = Localize.Get("UnReady");
            Debug.Log("Ready ok");
        }, e =>
        {
            this.Publish(new CloseWaitingPopupCommand());
            Debug.Log("Ready fail");
        });
    }
    void UnReady()
    {
        this.Publish(new OpenWaitingPopupCommand());
        Service<LobbyService>.Instance.PlayerUnReady(RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId, o =>
        {
            this.Publish(new CloseWaitingPopupCommand());
            TxtButtonReady.text = Localize.Get("Ready");
            Debug.Log("UnReady ok");
        }, e =>
        {
            this.Publish(new CloseWaitingPopupCommand());
            Debug.Log("Ready fail");
        });
    }

    bool CheckEnableButtonStart(Button btn)
    {
        var countReady = 0;
        // Counts the slots whose state is READY and returns true only when that count is exactly
        // one fewer than the slot count; with 4 slots, exactly 3 READY gives true, while 2 or 4
        // give false.
        for (int i = 0; i < RoomInfoDetail.RoomMsg.RoomInfo.Value.SlotsLength; i++)
        {
            var slot = RoomInfoDetail.RoomMsg.RoomInfo.Value.Slots(i).Value;
            if ((PlayerState)slot.State == PlayerState.READY)
            {
                countReady++;
            }
        }
        return countReady == RoomInfoDetail.RoomMsg.RoomInfo.Value.SlotsLength-1;
    }

    public void EditRoom() {
        // The edit popup's view model is filled from the current room message as soon as it is
        // created, so the popup opens with the room's present settings.
        this.Publish(new OpenPopupCommand() { ContentType = typeof(EditRoomViewModel), OnCreatedViewModel = (model => {
            var vm = (EditRoomViewModel)model;
            vm.RoomName= RoomInfoDetail.RoomName;
            vm.RoomId= RoomInfoDetail.RoomMsg.RoomInfo.Value.RoomId;
            vm.PlayerFilter = (sbyte)RoomInfoDetail.RoomMsg.RoomInfo.Value.PlayerFilterType;
            vm.Difficult = (sbyte)RoomInfoDetail.RoomMsg.RoomInfo.Value.Difficult;
            vm.SameType = (sbyte)RoomInfoDetail.RoomMsg.RoomInfo.Value.SameTypeRequire;
            vm.Password = RoomInfoDetail.RoomMsg.RoomInfo.Value.PassCode;
            vm.Message = RoomInfoDetail.RoomMsg.RoomInfo.Value.Message;

        } )} );
    }
    void DisableButton(Button btn)
    {
        btn.interactable = false;
    }

    void EnableButton(Button btn)
    {
        btn.interactable = true;
    }
}
