/*
 * Runs a realtime multiplayer battle in which several player teams (team 1) fight one enemy side,
 * kept in step by ticks the server relays. InitRealtime routes server notifications to handlers.
 * Incoming TickRecv messages go into a sorted buffer (_ticks) and into Operations, and
 * PerformTicks applies them strictly in order, only when the front tick directly follows Tick.
 * Each applied tick passes skill picks, auto switches, panel picks and COOP power into the state
 * that CheckForEachTick and CheckInfoOfTick consume. After a reconnect, the battle catches up
 * either in SendReconnect or through LoadOtherData plus LogicOverlocking, which calls Update
 * repeatedly. Team-1 rules are split per player team (TeamPlayers): random normal-attack groups,
 * counterattacks, double attacks, panel targeting, and a COOP phase driven by ScoreCOOP and Power.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Random = System.Random;

public class BattleSpecialBossRealtimeViewModel : BattleSpecialBossRealtimeViewModelBase
{
    /// <summary>
    /// Received ticks not yet applied, kept sorted by tick number. PerformTicks takes from the
    /// front only while the front tick is exactly Tick + 1, so later ticks wait here until any gap
    /// before them is filled.
    /// </summary>
    private List<TickRecv> _ticks;
    /// <summary>
    /// Timer subscription of a pending SendBattleContinueDone retry. The timer disposes it after
    /// firing once, and ClearRealtime disposes it if the battle is torn down first.
    /// </summary>
    protected IDisposable _disposableContinueDone;
    /// <summary>
    /// Id returned by the OnConnected subscription. It is kept so ClearRealtime can unsubscribe
    /// exactly this handler.
    /// </summary>
    private int onConnectedId;
    /// <summary>
    /// Id of the OnClose subscription, removed in ClearRealtime alongside onConnectedId.
    /// </summary>
    private int onCloseId;
    /// <summary>
    /// Panel picks from applied ticks, waiting for CheckInfoOfTick to fold them into each caster's
    /// TeamsArePicking. CheckInfoOfTick clears the buffer after each fold, so picks are never
    /// applied twice.
    /// </summary>
    protected List<Target> _team1PanelsWillBeStack;
    /// <summary>
    /// Continue tick most recently read from ContinueTicks by Update, or -1 before any is read.
    /// SendReconnectCompleted compares it with LimitTickWhenReconnect to decide whether to resend
    /// continue-done.
    /// </summary>
    protected int _lastTickContinue;
    /// <summary>
    /// Power steps drawn for each auto team on every COOP tick. InitBattle fills it with 0, 0 and
    /// 1, so a draw adds either nothing or one point.
    /// </summary>
    private List<sbyte> _numberRandomInOneTick;
    /// <summary>
    /// COOP score bands, built in InitBattle. Each band maps a Power range to a crit multiplier;
    /// ShowCOOP picks one band at random as the miss band.
    /// </summary>
    public List<COOP> COOPs;
    /// <summary>
    /// True from ShowCOOP until its reset action runs. While it is set, tick power is added to
    /// Power and auto teams push random power every tick.
    /// </summary>
    private bool _isCOOPing;
    /// <summary>
    /// Set while the COOP heroes run through the enemies. It makes IsLastHitOfTurn count hits
    /// against _maxHeroIsAttackedCOOP instead of checking the normal attack group.
    /// </summary>
    private bool _isMoreHeroAttackingCOOP;
    /// <summary>
    /// Last hits counted by IsLastHitOfTurn during the COOP run. ResetWhenHeroAttackCOOPDone sets
    /// it back to zero.
    /// </summary>
    private int _countHeroIsAttackedCOOP;
    /// <summary>
    /// Number of heroes ShowCOOP sent running, one per hero. The COOP last hit counts only when
    /// _countHeroIsAttackedCOOP reaches this number.
    /// </summary>
    private int _maxHeroIsAttackedCOOP;

    /// <summary>
    /// Only creates the collections. InitBattle fills COOPs and the power steps later, so a battle
    /// that skips InitBattle has no COOP bands.
    /// </summary>
    public BattleSpecialBossRealtimeViewModel()
    {
        _team1PanelsWillBeStack = new List<Target>();
        _lastTickContinue = -1;
        _numberRandomInOneTick = new List<sbyte>();
        COOPs = new List<COOP>();
        _ticks = new List<TickRecv>();
    }

    public override void InitRealtime()
    {
        // Every connection, including a reconnection, triggers SendReconnect. SendReconnect asks
        // the server for the battle state and replays any ticks this client missed.
        onConnectedId = Service<BattleRealtimeClient>.Instance.OnConnected(SendReconnect);
        // A dropped link pauses the battle; the reconnect above resumes it once the server confirms.
        // ClearRealtime removes both stored ids.
        onCloseId = Service<BattleRealtimeClient>.Instance.OnClose(() => PauseBattle(true));
        // Each server notification the battle uses is bound to its handler here. ClearRealtime
        // removes the same SubCmd list, so the two lists must be changed together.
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_LOAD_DONE, ReceivePlayerLoadBattleDone);
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_ALL_LOAD_DONE, ReceiveAllLoadBattleDone);
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_TICK, ReceiveTick);
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_ALL_FINISHED, ReceiveAllFinished);
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_CONTINUE, ReceiveContinue);
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_DISCONNECT, ReceiveDisconnect);
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_LEAVE, ReceiveLeave);
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_RECONNECT_DONE, ReceiveReconnectComplete);
        Service<BattleRealtimeClient>.Instance.OnNotify(SubCmd.BATTLE_RECEIVE_CONTINUE_TIMEOUT,
            ReceiveContinueTimeOut);
    }

    /// <summary>
    /// Reverses InitRealtime and disposes every retry timer. This stops timer callbacks and server
    /// notifications from reaching a battle that is being torn down.
    /// </summary>
    protected override void ClearRealtime()
    {
        Service<BattleRealtimeClient>.Instance.RemoveOnConnected(onConnectedId);
        Service<BattleRealtimeClient>.Instance.RemoveOnClose(onCloseId);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_LOAD_DONE);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_ALL_LOAD_DONE);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_TICK);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_ALL_FINISHED);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_CONTINUE);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_DISCONNECT);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_LEAVE);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_RECONNECT_DONE);
        Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_CONTINUE_TIMEOUT);
        _disposableStartBattle?.Dispose();
        _disposableGetTicks?.Dispose();
        _disposableEndBattle?.Dispose();
        _disposableReconnectCompleted?.Dispose();
        _disposableContinueDone?.Dispose();
    }

    /// <summary>
    /// Turns a tick message into an Operation appended to Operations. CheckForEachTick replays
    /// these operations while reconnecting. A tick with no skills, user states, panel picks or
    /// power adds nothing, and null entries inside each vector are skipped.
    /// </summary>
    public void CreateOperation(TickRecv? tickMsgNullable)
    {
        if (!tickMsgNullable.HasValue)
        {
            return;
        }

        TickRecv tickMsg = tickMsgNullable.Value;
        Operation opera = null;
        // Power counts on its own: a tick carrying only Power 3 still yields an Operation with
        // Tick and Power set and three empty lists.
        if (tickMsg.SkillsLength > 0 || tickMsg.UsersStateLength > 0 || tickMsg.PickTargetsLength > 0 ||
            tickMsg.Power > 0)
        {
            opera = new Operation();
            opera.Tick = tickMsg.Tick;
            opera.Power = tickMsg.Power;

            for (int i = 0; i < tickMsg.SkillsLength; i++)
            {
                Skill? skillMsgNullable = tickMsg.Skills(i);
                if (skillMsgNullable.HasValue)
                {
                    Skill skill = skillMsgNullable.Value;
                    // Skill picks keep the raw hero and skill indexes from the message. They are
                    // resolved against teams only when the operation is applied.
                    SkillPick skillPick = new SkillPick {HeroIndex = skill.HeroIndex, SkillIndex = skill.SkillIndex};
                    opera.SkillsPick.Add(skillPick);
                }
            }

            for (int i = 0; i < tickMsg.UsersStateLength; i++)
            {
                global::com.lanbeto.aya2.flatbuffers.multi.UserState? userStateMsgNullable = tickMsg.UsersState(i);
                if (userStateMsgNullable.HasValue)
                {
                    global::com.lanbeto.aya2.flatbuffers.multi.UserState userStateMsg = userStateMsgNullable.Value;
                    // The flatbuffer UserState is copied into the game's own UserState type, which
                    // CheckInfoOfTick reads by UserId.
                    global::UserState state = new global::UserState()
                    {
                        UserId = userStateMsg.UserId,
                        IsAuto = userStateMsg.AutoMode
                    };
                    opera.UsersState.Add(state);
                }
            }

            for (int i = 0; i < tickMsg.PickTargetsLength; i++)
            {
                PickTarget? pickTargetMsgNullable = tickMsg.PickTargets(i);
                if (pickTargetMsgNullable.HasValue)
                {
                    PickTarget pickTarget = pickTargetMsgNullable.Value;
                    Target target = new Target {CasterIndex = pickTarget.CasterIndex, TargetIndex = pickTarget.TargetIndex};
                    opera.PickTargets.Add(target);
                }
            }
        }

        if (opera != null)
        {
            Operations.Add(opera);
        }
    }

    /// <summary>
    /// Buffers a live tick only if it lies after the current Tick. For example, with Tick 10, a
    /// message for tick 10 or earlier is dropped. The buffer is re-sorted after each add so that
    /// its front is the lowest pending tick.
    /// </summary>
    protected override void AddTickMsg(object data)
    {
        TickRecv tickMsg = (TickRecv) data;
        if (Tick < tickMsg.Tick)
        {
            _ticks.Add(tickMsg);
            CreateOperation(tickMsg);
            _ticks.Sort((x, y) => x.Tick.CompareTo(y.Tick));
        }
    }

    /// <summary>
    /// Merges a batch fetched by SendGetTicks. A tick that is already applied, or already in the
    /// buffer, is skipped, so each tick number is buffered and recorded as an Operation at most
    /// once. The buffer is sorted once at the end.
    /// </summary>
    protected override void AddTicksMsg(object data)
    {
        GetTicksResp getTicksResp = (GetTicksResp) data;
        for (int i = 0; i < getTicksResp.TicksLength; i++)
        {
            TickRecv tickMsg = getTicksResp.Ticks(i).Value;
            if (Tick < tickMsg.Tick)
            {
                if (_ticks.Where(tick => tick.Tick == tickMsg.Tick).Count() == 0)
                {
                    _ticks.Add(tickMsg);
                    CreateOperation(tickMsg);
                }
            }
        }
        _ticks.Sort((x, y) => x.Tick.CompareTo(y.Tick));
    }

    /// <summary>
    /// Applies one tick's inputs, then advances the simulation by one step through UpdateTick and
    /// UpdateCallBack. A null argument runs an empty step; SendReconnect uses this to fill ticks
    /// that carried no message. A battle already won or lost ignores the call.
    /// </summary>
    protected override void PerformTick(object data = null)
    {
        if (BattleState == BattleState.BattleIsWin || BattleState == BattleState.BattleIsLose)
        {
            return;
        }

        if (data != null)
        {
            TickRecv tick = (TickRecv) data;

            // Power from a tick counts only while the COOP phase is open; outside it, the value is
            // ignored.
            if (_isCOOPing)
            {
                SetPower(tick.Power);
            }

            if (tick.SkillsLength > 0)
            {
                for (int i = 0; i < tick.SkillsLength; i++)
                {
                    Skill? skillNullable = tick.Skills(i);
                    Skill skill = skillNullable.Value;
                    // HeroIndex is used directly as a position in TeamPlayers, and picks from a
                    // dead team are dropped.
                    TeamBattlePlayerViewModel team = TeamPlayers[skill.HeroIndex];
                    if (team.IsDead)
                    {
                        continue;
                    }

                    CreateSkillPick(skill.HeroIndex, skill.SkillIndex);
                }
            }

            if (tick.UsersStateLength > 0)
            {
                for (int i = 0; i < tick.UsersStateLength; i++)
                {
                    global::com.lanbeto.aya2.flatbuffers.multi.UserState? userStateNullable = tick.UsersState(i);
                    global::com.lanbeto.aya2.flatbuffers.multi.UserState userState = userStateNullable.Value;
                    CreateUserState(userState.UserId, userState.AutoMode);
                }
            }

            // Panel picks are not applied here. They are queued for CheckInfoOfTick, which folds
            // them into each caster's target teams.
            if (tick.PickTargetsLength > 0)
            {
                for (int i = 0; i < tick.PickTargetsLength; i++)
                {
                    PickTarget? pickTargetNullable = tick.PickTargets(i);
                    PickTarget pickTarget = pickTargetNullable.Value;
                    Target target = new Target {CasterIndex = pickTarget.CasterIndex, TargetIndex = pickTarget.TargetIndex};
                    _team1PanelsWillBeStack.Add(target);
                }
            }
        }

        UpdateTick();
        UpdateCallBack();
    }

    /// <summary>
    /// Drains _ticks in order while the front tick directly follows Tick, and stops at the first
    /// gap. For example, with Tick 5 and buffer [6, 8], it applies 6, sets Tick to 6, then stops at
    /// 8 until tick 7 arrives.
    /// </summary>
    protected override void PerformTicks()
    {
        while (_ticks.Count > 0)
        {
            TickRecv tickRecv = _ticks[0];
            if (tickRecv.Tick - 1 == Tick)
            {
                // Tick is set before PerformTick, so the work done for the tick sees its own
                // number.
                Tick = tickRecv.Tick;
                PerformTick(tickRecv);
                _ticks.RemoveAt(0);
            }
            else if (!IsOverclocking && _ticksIsGetting.Count == 0)
            {
                Debug.Log("Tick: " + Tick + ";;;;" + tickRecv.Tick);
                break;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Collects every slot not in DISCONNECT state and passes the list to
    /// PlayerLoadBattleDoneCommand. ReceiveDisconnect, ReceiveLeave and ReceiveReconnectComplete
    /// build the same list for their own commands.
    /// </summary>
    protected override void ReceivePlayerLoadBattleDone(object data)
    {
        Debug.Log("ReceivePlayerLoadBattleDone");
        BattleInfoRecv battleInfoRecv = (BattleInfoRecv) data;
        List<PlayerRealtime> players = new List<PlayerRealtime>();
        for (int i = 0; i < battleInfoRecv.SlotsLength; i++)
        {
            Slot? slotNullable = battleInfoRecv.Slots(i);
            Slot slot = slotNullable.Value;
            if (slot.State != (sbyte) PlayerState.DISCONNECT)
            {
                PlayerRealtime playerRealtime = new PlayerRealtime {SlotPlayer = slot};
                players.Add(playerRealtime);
            }
        }

        Execute(new PlayerLoadBattleDoneCommand {Argument = players});
    }

    /// <summary>
    /// Runs once every player has loaded: it closes the waiting state, prepares the battle and
    /// starts the realtime battle music.
    /// </summary>
    protected override void ReceiveAllLoadBattleDone(object data)
    {
        Debug.Log("ReceiveAllLoadBattleDone");
        Execute(new WaitingDoneCommand());
        Execute(new PrepareBattleCommand());
        AudioManager.Instance.PlayMusicByKey("RealtimeBattle");
    }

    /// <summary>
    /// Buffers the tick and then drains the buffer, so a tick that arrives early waits until the
    /// ticks before it are in.
    /// </summary>
    protected override void ReceiveTick(object data)
    {
        AddTickMsg(data);
        PerformTicks();
    }

    /// <summary>
    /// The server reports that all players finished. Only a lost battle offers the continue prompt;
    /// any other state only logs.
    /// </summary>
    protected override void ReceiveAllFinished(object data)
    {
        Debug.Log("ReceiveAllFinished: " + Tick);
        if (BattleState == BattleState.BattleIsLose)
        {
            OpenConfirmContinue();
        }
    }

    /// <summary>
    /// The confirm popup's Yes asks the server to continue. No sends a leave request and returns to
    /// the lobby only after the server confirms the leave.
    /// </summary>
    protected void OpenConfirmContinue()
    {
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand
        {
            Title = Localize.Get("Battle_Realtime_Continue_Confirm_Title"),
            Content = Localize.Get("Battle_Realtime_Continue_Confirm_Content"),
            TextYes = Localize.Get("Battle_Realtime_Continue_Confirm_Yes"),
            TextNo = Localize.Get("Battle_Realtime_Continue_Confirm_No"),
            CallbackYes = SendContinueBattle,
            CallbackNo = () => SendLeaveBattle(() => MoveWhenEndBattle())
        });
    }

    protected void CloseConfirmContinue()
    {
        uFrameKernel.Instance.Publish(new CloseConfirmPopupCommand());
    }

    /// <summary>
    /// The server approved a continue. Recover restores the teams, the prompt closes, and
    /// SendBattleContinueDone confirms, retrying until it succeeds.
    /// </summary>
    protected void ReceiveContinue(object data)
    {
        Debug.Log("ReceiveContinue:" + Tick);
        Recover();
        CloseConfirmContinue();
        SendBattleContinueDone();
    }

    /// <summary>
    /// The continue window expired. Both prompts are closed, and the player is sent to the lobby
    /// after the end-animation delay.
    /// </summary>
    protected void ReceiveContinueTimeOut(object data)
    {
        Debug.Log("ReceiveContinueTimeOut");
        CloseConfirmContinue();
        Execute(new ShowOrHidePopupContinueCommand {Argument = false});
        AddCallBack(GameDefine.TIME_OF_ANIMATION_END, () => MoveWhenEndBattle());
    }

    /// <summary>
    /// Shows which players are still connected after someone drops, using the same slot filter as
    /// the load-done handler.
    /// </summary>
    protected override void ReceiveDisconnect(object data)
    {
        Debug.Log("ReceiveDisconnect: " + Tick);
        BattleInfoRecv battleInfoRecv = (BattleInfoRecv) data;
        List<PlayerRealtime> players = new List<PlayerRealtime>();
        for (int i = 0; i < battleInfoRecv.SlotsLength; i++)
        {
            Slot? slotNullable = battleInfoRecv.Slots(i);
            Slot slot = slotNullable.Value;
            if (slot.State != (sbyte) PlayerState.DISCONNECT)
            {
                PlayerRealtime playerRealtime = new PlayerRealtime {SlotPlayer = slot};
                players.Add(playerRealtime);
            }
        }

        Execute(new ShowDisconnectCommand {Argument = players});
    }

    /// <summary>
    /// A player left. The remaining non-disconnected slots are handed to LeaveBattleCommand.
    /// </summary>
    protected override void ReceiveLeave(object data)
    {
        Debug.Log("ReceiveLeave");
        BattleInfoRecv battleInfoRecv = (BattleInfoRecv) data;
        List<PlayerRealtime> players = new List<PlayerRealtime>();
        for (int i = 0; i < battleInfoRecv.SlotsLength; i++)
        {
            Slot? slotNullable = battleInfoRecv.Slots(i);
            Slot slot = slotNullable.Value;
            if (slot.State != (sbyte) PlayerState.DISCONNECT)
            {
                PlayerRealtime playerRealtime = new PlayerRealtime {SlotPlayer = slot};
                players.Add(playerRealtime);
            }
        }

        Execute(new LeaveBattleCommand {Argument = players});
    }

    /// <summary>
    /// Another player finished reconnecting. The current non-disconnected slots go to
    /// ReceiveReconnectCommand.
    /// </summary>
    protected override void ReceiveReconnectComplete(object data)
    {
        Debug.Log("ReceiveReconnectComplete");
        BattleInfoRecv battleInfoRecv = (BattleInfoRecv) data;
        List<PlayerRealtime> players = new List<PlayerRealtime>();
        for (int i = 0; i < battleInfoRecv.SlotsLength; i++)
        {
            Slot? slotNullable = battleInfoRecv.Slots(i);
            Slot slot = slotNullable.Value;
            if (slot.State != (sbyte) PlayerState.DISCONNECT)
            {
                PlayerRealtime playerRealtime = new PlayerRealtime {SlotPlayer = slot};
                players.Add(playerRealtime);
            }
        }

        Execute(new ReceiveReconnectCommand {Argument = players});
    }

    /// <summary>
    /// Tells the server this client has finished loading. On an error it retries after 1000 ms for
    /// as long as the application is playing. The lambda calls itself through loadBattle, so the
    /// variable is declared as null before it is assigned.
    /// </summary>
    public override void SendStartBattle()
    {
        Debug.Log("SendStartBattle");

        Action loadBattle = null;
        loadBattle = () =>
        {
            byte[] dataSend = BattleRealtimeBuilder.GetDataForLoadBattleDone(BattleMultiInputData.RoomId);
            Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) =>
            {
                Debug.Log("SendStartBattle Done");
            }, e =>
            {
                // HANDLE ERROR
                _disposableStartBattle = Observable.Timer(TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
                {
                    if (Application.isPlaying)
                    {
                        loadBattle();
                    }

                    // The timer disposes its own subscription after firing once. ClearRealtime
                    // also disposes it if the battle ends before the timer fires.
                    _disposableStartBattle.Dispose();
                });
            });
        };
        loadBattle();
    }

    /// <summary>
    /// Requests the tick numbers listed in _ticksIsGetting. On reply, it merges the batch into the
    /// buffer, empties the request list and drains the buffer. On an error it retries every 500 ms
    /// while the application is playing.
    /// </summary>
    protected override void SendGetTicks()
    {
        Action getTicks = null;
        getTicks = () =>
        {
            Debug.Log("_ticksIsGetting: " + _ticksIsGetting.Count);
            byte[] dataSend = BattleRealtimeBuilder.GetDataForGetTicks(BattleMultiInputData.RoomId, _ticksIsGetting);
            Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) =>
            {
                Debug.Log("SendGetTicks Done");
                AddTicksMsg(obj);
                // The request list is emptied before draining, because PerformTicks reads
                // _ticksIsGetting.Count to decide whether a gap is worth logging.
                _ticksIsGetting.Clear();
                PerformTicks();
            }, e =>
            {
                // HANDLE ERROR
                _disposableGetTicks = Observable.Timer(TimeSpan.FromMilliseconds(500)).Subscribe(_ =>
                {
                    if (Application.isPlaying)
                    {
                        getTicks();
                    }

                    _disposableGetTicks.Dispose();
                });
            });
        };
        getTicks();
    }

    /// <summary>
    /// Only sends the pick; errors are logged. The stack changes when the pick comes back inside a
    /// tick and CheckInfoOfTick passes it to AddSkillToStack.
    /// </summary>
    public override void SendPickSkill(sbyte heroIndex, sbyte skillIndex)
    {
        byte[] dataSend = BattleRealtimeBuilder.GetDataForPickSkill(BattleMultiInputData.RoomId, heroIndex,
            skillIndex);
        Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) => { }, e =>
        {
            Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
        });
    }

    /// <summary>
    /// Sends a power push without a local effect. The push reaches Power only through a tick's
    /// Power field while COOP is open.
    /// </summary>
    public void SendPushPower()
    {
        byte[] dataSend = BattleRealtimeBuilder.GetDataForPushPower(BattleMultiInputData.RoomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) => { }, e =>
        {
            Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
        });
    }

    /// <summary>
    /// Sends this client's panel choice for the team-1 skill that is waiting for targets. Nothing
    /// is sent when no skill is waiting. Both indexes are narrowed to sbyte for the message.
    /// </summary>
    public void SendPickTeam(int targetIndex)
    {
        if (_casting == null)
        {
            return;
        }

        Debug.Log("targetIndex: " + targetIndex);
        byte[] dataSend =
            BattleRealtimeBuilder.GetDataForPickPanel(BattleMultiInputData.RoomId, (sbyte) _casting.Caster.Index,
                (sbyte) targetIndex);
        Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) => { }, e =>
        {
            Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
        });
    }

    /// <summary>
    /// Reports the result to the server: LOSE when BattleState is lose, WIN in any other state. On
    /// a win, the disconnect and reconnect-done notifications are removed first, so neither handler
    /// runs after the result. The send retries every 1000 ms on error.
    /// </summary>
    public override void SendEndBattle()
    {
        sbyte result = (sbyte) BattleResultType.WIN;
        Debug.Log("End Battle: " + Tick);
        if (BattleState == BattleState.BattleIsLose)
        {
            result = (sbyte) BattleResultType.LOSE;
        }
        else
        {
            result = (sbyte) BattleResultType.WIN;
            Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_DISCONNECT);
            Service<BattleRealtimeClient>.Instance.RemoveNotifyId(SubCmd.BATTLE_RECEIVE_RECONNECT_DONE);
        }

        Action finishBattle = null;
        finishBattle = () =>
        {
            byte[] dataSend = BattleRealtimeBuilder.GetDataForFinish(BattleMultiInputData.RoomId, result);
            Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) =>
            {
                Debug.Log("SendEndBattle Done");
            }, e =>
            {
                // HANDLE ERROR
                _disposableEndBattle = Observable.Timer(TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
                {
                    if (Application.isPlaying)
                    {
                        finishBattle();
                    }

                    _disposableEndBattle.Dispose();
                });
            });
        };
        finishBattle();
    }

    public override void SendBattleResult()
    {
    }

    /// <summary>
    /// Asks the server to continue after a loss, with a waiting popup shown during the request. On
    /// failure, the continue prompt is reopened so the player can choose again. The actual resume
    /// happens in ReceiveContinue.
    /// </summary>
    public void SendContinueBattle()
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        byte[] dataSend = BattleRealtimeBuilder.GetDataForContinueBattle(BattleMultiInputData.RoomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) =>
        {
            Debug.Log("SendContinueBattle Done");
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        }, e =>
        {
            Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            
            OpenConfirmContinue();
        });
    }

    /// <summary>
    /// Confirms to the server that the continue was applied. On error, it calls itself again after
    /// 1000 ms, and each attempt shows the waiting popup again.
    /// </summary>
    public void SendBattleContinueDone()
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        byte[] dataSend = BattleRealtimeBuilder.GetDataForBattleContinueDone(BattleMultiInputData.RoomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) =>
        {
            Debug.Log("continueDone Done");
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        }, e =>
        {
            Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            
            _disposableContinueDone = Observable.Timer(TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
            {
                if (Application.isPlaying)
                {
                    SendBattleContinueDone();
                }

                _disposableContinueDone.Dispose();
            });
        });
    }

    /// <summary>
    /// The callback runs only after the server confirms the leave. If the request fails, the player
    /// gets the continue prompt again instead of leaving.
    /// </summary>
    public override void SendLeaveBattle(Action callback = null)
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        byte[] dataSend = BattleRealtimeBuilder.GetDataForLeaveBattle(BattleMultiInputData.RoomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) =>
        {
            Debug.Log("SendLeaveBattle Done");
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            callback?.Invoke();
        }, e =>
        {
            Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            
            OpenConfirmContinue();
        });
    }

    /// <summary>
    /// Fetches the server's battle state after a connect. A server tick of 0 means the battle has
    /// not started, so load-done is sent again. Otherwise the battle is replayed locally up to the
    /// server tick, and completion is then reported. Errors that mean the battle is gone offer only
    /// a way back to the lobby; any other error offers a retry.
    /// </summary>
    public override void SendReconnect()
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        byte[] dataSend = BattleRealtimeBuilder.GetDataForReconnect(BattleMultiInputData.RoomId);
        Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) =>
        {
            Debug.Log("SendReconnect Done");
            BattleInfoRecv battleInfoRecv = (BattleInfoRecv) obj;
            if (battleInfoRecv.Tick == 0)
            {
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                SendStartBattle();
            }
            else
            {
                // Replay example: with Tick 7, tickEnd 12 and ticks [9, 11], the loop runs tick 8
                // empty, applies 9, runs 10 empty, applies 11, runs 12 empty, and stops at 12.
                int tickEnd = battleInfoRecv.Tick;
                List<TickRecv> ticks = new List<TickRecv>();
                for (int i = 0; i < battleInfoRecv.TicksLength; i++)
                {
                    TickRecv? tickNullable = battleInfoRecv.Ticks(i);
                    TickRecv tick = tickNullable.Value;
                    ticks.Add(tick);
                } 
                
                while (Tick < tickEnd)
                {
                    if (ticks.Count > 0)
                    {
                        TickRecv tickRecv = ticks[0];
                        if (Tick < tickRecv.Tick - 1)
                        {
                            Tick++;
                            PerformTick();
                        }
                        else if (Tick == tickRecv.Tick - 1)
                        {
                            // AddTickMsg also records the tick as an Operation. The tick is then
                            // taken back out of _ticks, so PerformTicks does not apply it a second
                            // time.
                            AddTickMsg(tickRecv);
                            _ticks.RemoveAll(x => x.Tick == tickRecv.Tick);
                            Tick = tickRecv.Tick;
                            PerformTick(tickRecv);
                            ticks.RemoveAt(0);
                        }
                        else
                        {
                            // A received tick at or before the current Tick was already applied,
                            // so it is discarded.
                            ticks.RemoveAt(0);
                        }
                    }
                    else
                    {
                        Tick++;
                        PerformTick();
                    }
                }
                
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                SendReconnectCompleted();
            }
        }, e =>
        {
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
            // These four codes mean the battle cannot be rejoined, so the popup's action quits the
            // battle and schedules the lobby screen instead of retrying.
            if (e == (int) ErrorCode.BATTLE_NOT_EXIST || e == (int) ErrorCode.BATTLE_FINISHING ||
                e == (int) ErrorCode.BATTLE_RECONNECT_TIMEOUT || e == (int) ErrorCode.BATTLE_EXPIRED)
            {
                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
                {
                    Content = Service<BattleRealtimeCodeTranslator>.Instance.Translate(e),
                    Action = () =>
                    {
                        Execute(new QuitCommand());
                        uFrameKernel.Instance.Publish(new OpenScreenCommand
                            {ContentType = typeof(LobbyViewModel), Schedule = true});
                    }
                });
            }
            else
            {
                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand
                {
                    Content = Localize.Get("ReconnectBattleRetry"),
                    Action = () => SendReconnect()
                });
            }
        });
    }

    /// <summary>
    /// Confirms the catch-up to the server, retrying every 1000 ms. On success it restarts the
    /// music. A lost battle then re-sends its result; a battle preparing at the continue tick equal
    /// to LimitTickWhenReconnect re-sends continue-done.
    /// </summary>
    public override void SendReconnectCompleted()
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        Action reconnectComplete = null;
        reconnectComplete = () =>
        {
            byte[] dataSend = BattleRealtimeBuilder.GetDataForReconnectComplete(BattleMultiInputData.RoomId);
            Service<BattleRealtimeClient>.Instance.SendMsg(dataSend, (obj) =>
            {
                Debug.Log("SendReconnectCompleted Done");
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                AudioManager.Instance.PlayMusicByKey("RealtimeBattle");
                if (BattleState == BattleState.BattleIsLose)
                {
                    Debug.Log("SendEndBattle");
                    SendEndBattle();
                }
                else if (BattleState == BattleState.BattleIsPrepare && _lastTickContinue == LimitTickWhenReconnect)
                {
                    Debug.Log("SendBattleContinueDone");
                    SendBattleContinueDone();
                }
            }, e =>
            {
                // HANDLE ERROR
                _disposableReconnectCompleted = Observable.Timer(TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
                {
                    if (Application.isPlaying)
                    {
                        reconnectComplete();
                    }

                    _disposableReconnectCompleted.Dispose();
                });
            });
        };
        reconnectComplete();
    }

    #region COOP

    /// <summary>
    /// One band of the COOP meter. Power in [FromScore, ToScore) gives Crit. MaxCrit is the next
    /// band's crit; GetCritOfPower uses the last band's MaxCrit when Power is past every band.
    /// </summary>
    public class COOP
    {
        public int FromScore { get; set; }
        public int ToScore { get; set; }
        public float Crit { get; set; }
        public float MaxCrit { get; set; }
    }

    #endregion

    #region COMMAND

    public COOPBattleViewModel COOPBattle { get; set; }
    public List<TeamBattlePlayerViewModel> TeamPlayers { get; set; }

    #endregion

    public int ScoreCOOP { get; set; }
    public int Power { get; set; }

    public List<HeroBattleViewModel> HeroesAttackNormal { get; set; }
    public List<HeroBattleViewModel> HeroesPrepareAttackNormal { get; set; }

    public TeamBattlePlayerViewModel MyTeam { get; set; }

    /// <summary>
    /// A typed view over BattleInputData. The getter casts, so it expects the base input to hold
    /// multi-battle data.
    /// </summary>
    public BattleMultiInputData BattleMultiInputData
    {
        get { return (BattleMultiInputData) BattleInputData; }
        set { BattleInputData = value; }
    }

    public int COOPMissIndex { get; set; }

    public override void InitBattle()
    {
        // The base builds the teams (CreateTeams, PrepareHeroesForTeamAlly), so their lists exist
        // before it runs.
        HeroesAttackNormal = new List<HeroBattleViewModel>();
        HeroesPrepareAttackNormal = new List<HeroBattleViewModel>();
        TeamPlayers = new List<TeamBattlePlayerViewModel>();
        base.InitBattle();
        IsHeroDefaultStandAtAnchorPoint = true;
        ScoreCOOP = 0;
        Power = 0;
        COOPMissIndex = 0;
        IsFastBattle = false;
        CanUseCameraWord = false;
        // Four bands are built from five crits: [0, 50) gives 1, [50, 100) gives 1.2, [100, 150)
        // gives 1.5, and [150, 200) gives 2. Power of 200 or more falls outside every band and
        // gets the last MaxCrit, 3.
        List<float> crits = new List<float> {1f, 1.2f, 1.5f, 2f, 3f};
        for (int i = 0; i < crits.Count - 1; i++)
        {
            COOP coop = new COOP();
            coop.FromScore = i * 50;
            coop.ToScore = (i + 1) * 50;
            coop.Crit = crits[i];
            coop.MaxCrit = crits[i + 1];
            COOPs.Add(coop);
        }

        // Two zeros and a one, so a random draw from this list adds a power point once in three
        // tries if the draw is uniform.
        _numberRandomInOneTick.Add(0);
        _numberRandomInOneTick.Add(0);
        _numberRandomInOneTick.Add(1);
    }

    /// <summary>
    /// Each call runs one simulation step and advances Tick in the start, finish-wave and prepare
    /// states. While a lost battle is still below the reconnect limit, it walks the recorded
    /// continue ticks instead.
    /// </summary>
    public override void Update()
    {
        if (BattleState != BattleState.BattleIsNone)
        {
            UpdateTick();
            UpdateCallBack();
            if (BattleState == BattleState.BattleIsStart || BattleState == BattleState.BattleIsFinishWave ||
                BattleState == BattleState.BattleIsPrepare)
            {
                Tick++;
            }
        }
        else
        {
            UpdateCallBack();
        }

        if (BattleState == BattleState.BattleIsLose && Tick < LimitTickWhenReconnect)
        {
            // Continue-tick replay: before the next recorded continue tick, Tick is pushed forward
            // one step per call; once it is reached, the tick is consumed and Recover runs. For
            // example, with ContinueTicks [300] and Tick 297, three calls bring Tick to 300, and
            // the next call recovers.
            if (ContinueTicks.Count > 0)
            {
                Debug.Log("_lastTickContinue: " + _lastTickContinue);
                _lastTickContinue = ContinueTicks[0];
                if (Tick >= _lastTickContinue)
                {
                    ContinueTicks.RemoveAt(0);
                    Recover();
                }
                else
                {
                    Tick++;
                }
            }
        }
    }

    /// <summary>
    /// A team-1 hero moves from its own team's death list back to that team's attack list. Enemy
    /// heroes use the shared lists in the base class.
    /// </summary>
    public override void RebornHero(HeroBattleViewModel hero)
    {
        if (hero.IsTeam1)
        {
            TeamBattlePlayerViewModel team = GetTeamByHero(hero);
            if (team != null && team.HeroesCanAttackWhenDeath.Contains(hero))
            {
                team.HeroesCanAttackWhenDeath.Remove(hero);
                team.HeroesCanAttack.Add(hero);
            }
        }
        else
        {
            base.RebornHero(hero);
        }
    }

    /// <summary>
    /// Team 1 has no single hero list here, so each player team sorts its own list.
    /// </summary>
    public override void SortListHeroes()
    {
        foreach (TeamBattlePlayerViewModel team in TeamPlayers)
        {
            team.SortListHeroes();
        }
    }

    /// <summary>
    /// A new overall turn starts only when the enemy attack list and every team's attack list are
    /// all empty. The turn counter then advances, the enemies' turn effects run, and
    /// ResetOverallTurn refills the lists.
    /// </summary>
    protected override void CheckEndOverallTurn()
    {
        bool isReset = HeroesCanAttack.Count == 0;
        if (isReset)
        {
            foreach (TeamBattlePlayerViewModel team in TeamPlayers)
            {
                if (team.HeroesCanAttack.Count > 0)
                {
                    isReset = false;
                    break;
                }
            }
        }

        if (isReset)
        {
            CurrentTurn++;
            CheckCurrentTurn();
            HandleOverallTurn(HeroesEnemy.ToList());
            ResetOverallTurn();
        }
    }

    /// <summary>
    /// Registers callback with CallBackNextAction and brackets the per-caster clean-up with
    /// Increase and Decrease. The clean-up is the double-attack check, the bonus reset and the
    /// removal of one-time summons.
    /// </summary>
    public void StartLastActionOfSkill(List<HeroBattleViewModel> casters, Action callback)
    {
        CallBackNextAction.SetActionCallBack(callback, true);
        CallBackNextAction.Increase();
        foreach (HeroBattleViewModel caster in casters)
        {
            CheckDoubleAttackForHero(caster);
            caster.ValueBonus.Reset();
            caster.CheckRemoveHeroesSummonAttack1Time();
        }
        CallBackNextAction.Decrease();
    }

    /// <summary>
    /// Registers callback with CallBackNextAction and brackets the loop over the casters with an
    /// Increase and Decrease pair. CheckEndTurnForTeam1AtkNormal passes its follow-up logic through
    /// here.
    /// </summary>
    public void StartSkillPassiveBeforeEndTurnOfHero(List<HeroBattleViewModel> casters, Action callback)
    {
        CallBackNextAction.SetActionCallBack(callback, true);
        CallBackNextAction.Increase();
        foreach (HeroBattleViewModel hero in casters)
        {
            if (hero.SkillWillCast != null && hero.SkillWillCast.IsSkillAttack)
            {
            }
        }
        CallBackNextAction.Decrease();
    }

    /// <summary>
    /// Closes a team-1 normal-attack round: it advances HeroTurn, empties the attacker group and
    /// runs the pre-change checks, with ChangeTurnForTeam registered as the next action.
    /// </summary>
    public void EndTurnForTeam1AttackNormal()
    {
        CallBackNextAction.SetActionCallBack(ChangeTurnForTeam, true);
        CallBackNextAction.Increase();
        HeroTurn++;
        HeroesAttackNormal.Clear();
        CheckBeforeChangeTurnForTeam();
        CallBackNextAction.Decrease();
    }
    
    public override void EndTurnForTeamBattlePlayer()
    {
        CallBackNextAction.SetActionCallBack(ChangeTurnForTeam, true);
        CallBackNextAction.Increase();
        CheckBeforeChangeTurnForTeam();
        CallBackNextAction.Decrease();
    }

    /// <summary>
    /// Rebuild runs on the hero's own team; nothing happens for a hero outside TeamPlayers.
    /// </summary>
    public override void RebuildForTeam(HeroBattleViewModel hero)
    {
        TeamBattlePlayerViewModel team = GetTeamByHero(hero);
        if (team != null)
        {
            team.Rebuild();
        }
    }

    /// <summary>
    /// A team counts as dead only when every one of its heroes is dead. The flag is recomputed from
    /// scratch on each call, so a revived hero clears it.
    /// </summary>
    public override void CheckDeadForTeam(HeroBattleViewModel heroBattle)
    {
        TeamBattlePlayerViewModel team = GetTeamByHero(heroBattle);
        if (team != null)
        {
            team.IsDead = true;
            foreach (HeroBattleViewModel hero in team.Heroes)
            {
                if (!hero.IsDead)
                {
                    team.IsDead = false;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Decides whether a team-1 hero's normal-attack last hit ends the turn, excluding double
    /// attacks and counters. During the COOP run, only the hit that brings the count to
    /// _maxHeroIsAttackedCOOP counts; for example, with a maximum of 3, the third call returns
    /// true. Otherwise the hit ends the turn only if every hero in the group is at the last hit of
    /// its skill. Other cases return isLastHit unchanged.
    /// </summary>
    public override bool IsLastHitOfTurn(LeaderBattleViewModel caster, bool isLastHit)
    {
        if (isLastHit && caster.IsTeam1 && caster.IsHero() &&
            !caster.IsDoubleAttackNormal && !caster.IsAttackCounter)
        {
            if (_isMoreHeroAttackingCOOP)
            {
                _countHeroIsAttackedCOOP++;
                if (_countHeroIsAttackedCOOP == _maxHeroIsAttackedCOOP)
                {
                    return true;
                }

                return false;
            }
            else
            {
                foreach (HeroBattleViewModel hero in HeroesAttackNormal)
                {
                    if (!hero.SkillWillCast.IsLastHitOfSkill())
                    {
                        return false;
                    }
                }
            }
        }
        

        return isLastHit;
    }

    /// <summary>
    /// Team-1 heroes join their own team's attack list rather than the shared list that the base
    /// class uses for enemies.
    /// </summary>
    public override void AddHeroCanAttack(HeroBattleViewModel hero)
    {
        if (hero.IsTeam1)
        {
            TeamBattlePlayerViewModel team = null;
            if (hero is HeroBattleViewModel)
            {
                team = GetTeamByHero(hero);
            }
            else
            {
                team = GetTeamByHeroSummon((HeroBattleSummonViewModel)hero);
            }

            team.HeroesCanAttack.Add(hero);
        }
        else
        {
            base.AddHeroCanAttack(hero);
        }
    }

    /// <summary>
    /// For team 1, the method updates the team's death flag and moves the hero to its team's death
    /// list. If the hero was saved for the next normal attack, it is replaced by its team's first
    /// remaining attacker. When the whole team is dead, every skill it stacked is reset and taken
    /// off the team-1 stack.
    /// </summary>
    public override void RemoveHeroDead(HeroBattleViewModel heroBattle)
    {
        if (heroBattle.IsTeam1)
        {
            CheckDeadForTeam(heroBattle);
            TeamBattlePlayerViewModel team = GetTeamByHero(heroBattle);
            if (team != null)
            {
                heroBattle.RemoveHeroDead(team.HeroesCanAttack, team.HeroesCanAttackWhenDeath);
                if (HeroesPrepareAttackNormal.Contains(heroBattle))
                {
                    HeroesPrepareAttackNormal.Remove(heroBattle);
                    if (team.HeroesCanAttack.Count > 0)
                    {
                        HeroesPrepareAttackNormal.Add(team.HeroesCanAttack[0]);
                    }
                }

                if (team.IsDead)
                {
                    List<SkillBattle> team1StackSkill = GetStackSkillByTeam(heroBattle.IsTeam1);
                    for (int i = 0; i < team1StackSkill.Count; i++)
                    {
                        SkillBattle skillBattle = team1StackSkill[i];
                        if (skillBattle.Caster == team)
                        {
                            skillBattle.ResetSkill();
                            // i is stepped back after RemoveAt, so the entry that moves into this
                            // position is still checked.
                            team1StackSkill.RemoveAt(i--);
                        }
                    }

                    if (!IsReconnecting)
                    {
                        Execute(new ChangeStackSkillCommand {Argument = true});
                    }
                }
            }
        }
        else
        {
            base.RemoveHeroDead(heroBattle);
        }
    }

    /// <summary>
    /// Chooses the action of the side in turn: the first stacked skill, or else a normal attack.
    /// The opening block lets the other side use skills once this side can use skills and has
    /// passed its first global cooldown.
    /// </summary>
    protected override void CheckTurnForTeam()
    {
        if (!_canUseSkillTeam1 || !_canUseSkillTeam2)
        {
            if (IsTurnTeam1 && _canUseSkillTeam1 && _isPassFirstGlobalCDTeam1)
            {
                _canUseSkillTeam2 = true;
            }

            if (!IsTurnTeam1 && _canUseSkillTeam2 && _isPassFirstGlobalCDTeam2)
            {
                _canUseSkillTeam1 = true;
            }
        }

        List<SkillBattle> team1StackSkill = GetStackSkillByTeam(IsTurnTeam1);
        SkillBattle skillBattle = null;
        if (CanUseSkill(IsTurnTeam1) && team1StackSkill.Count > 0)
        {
            skillBattle = team1StackSkill[0];
            // A manual team-1 skill that targets panels waits for the players' picks. Auto skills
            // and enemy skills pick their targets at once in the else branch.
            if (!skillBattle.Caster.IsAuto && skillBattle.Caster.IsTeam1 &&
                skillBattle.MasterSkill.SkillComponent.TargetSelectionType == TargetSelectionType.Panel)
            {
                if (skillBattle.Caster.FindTargetsCanAttack(skillBattle))
                {
                    _casting = skillBattle;
                    // TeamsCanPick collects, without repeats, the slot index of each team that
                    // owns a pickable target.
                    foreach (HeroBattleViewModel hero in skillBattle.Caster.MaxTargetsCanPick)
                    {
                        int team = GetTeamIndexByHero(hero);
                        if (!_casting.Caster.TeamsCanPick.Contains(team))
                        {
                            _casting.Caster.TeamsCanPick.Add(team);
                        }
                    }

                    if (!IsReconnecting)
                    {
                        ShowPanelCanPickUI(skillBattle.Caster);
                    }

                    // When the pick window of MaxWaitingTimeToPickPanel closes, unfilled picks are
                    // completed at random, and the skill starts casting.
                    AddCallBack(BattleConfigData.MaxWaitingTimeToPickPanel, () =>
                    {
                        if (!IsReconnecting)
                        {
                            HidePanelCanPickUI(_casting.Caster);
                        }

                        // The number of picks is the skill's team count, capped by the number of
                        // pickable teams. For example, a three-team skill with two pickable teams
                        // needs 2.
                        int max = GetNumberTeam(_casting.Caster.SkillWillCast);
                        max = max < _casting.Caster.TeamsCanPick.Count
                            ? max
                            : _casting.Caster.TeamsCanPick.Count;
                        if (_casting.Caster.TeamsArePicking.Count < max)
                        {
                            List<int> teams = new List<int>();
                            for (int i = 0; i < _casting.Caster.TeamsCanPick.Count; i++)
                            {
                                int team = _casting.Caster.TeamsCanPick[i];
                                if (!_casting.Caster.TeamsArePicking.Contains(team))
                                {
                                    teams.Add(team);
                                }
                            }

                            // Fills only the missing picks from teams not yet chosen. For example,
                            // with 2 needed and 1 picked, one random unpicked team is added, and
                            // its pickable heroes become targets.
                            for (int i = max - _casting.Caster.TeamsArePicking.Count; i > 0; i--)
                            {
                                int team = teams[GetRange(0, teams.Count)];
                                teams.Remove(team);
                                TeamBattlePlayerViewModel teamBattle = TeamPlayers[team];
                                foreach (HeroBattleViewModel hero in teamBattle.Heroes)
                                {
                                    if (skillBattle.Caster.MaxTargetsCanPick.Contains(hero))
                                    {
                                        skillBattle.Caster.MaxTargets.Add(hero);
                                    }
                                }
                            }
                        }

                        // Clears the pick state and _casting, so the next panel skill starts with
                        // empty lists.
                        _casting.Caster.TeamsCanPick.Clear();
                        _casting.Caster.TeamsArePicking.Clear();
                        _casting = null;
                        skillBattle.Caster.MaxTargetsCanPick.Clear();
                        skillBattle.Caster.PrepareToStartTurn(true);
                    });
                }
                else
                {
                    // A skill with no reachable target is dropped from the stack, and the turn
                    // falls back to a normal attack.
                    skillBattle = null;
                    team1StackSkill.RemoveAt(0);
                    CheckAttackNormal();
                }
            }
            else
            {
                if (!skillBattle.Caster.FindTargets(skillBattle))
                {
                    skillBattle = null;
                    team1StackSkill.RemoveAt(0);
                    CheckAttackNormal();
                }
                else
                {
                    skillBattle.Caster.PrepareToStartTurn(true);
                }
            }

            CheckResetShowPickSkill(IsTurnTeam1, team1StackSkill);
        }
        else
        {
            CheckAttackNormal();
        }
    }

    /// <summary>
    /// Team-1 normal attack. Without a saved group, the first ready hero of each team is a
    /// candidate, a random count of 1 to n of them attack now, and the rest are saved to attack
    /// next. For example, with three candidates, Next(1, 4) may return 2, so two random heroes
    /// attack and the third is saved. With a saved group, the whole group attacks.
    /// </summary>
    protected override void CheckAttackNormal()
    {
        if (IsTurnTeam1)
        {
            if (HeroesPrepareAttackNormal.Count == 0)
            {
                List<HeroBattleViewModel> heroesCanChoose = new List<HeroBattleViewModel>();
                foreach (TeamBattlePlayerViewModel team in TeamPlayers)
                {
                    if (team.HeroesCanAttack.Count > 0)
                    {
                        heroesCanChoose.Add(team.HeroesCanAttack[0]);
                    }
                }

                if (heroesCanChoose.Count > 0)
                {
                    int total = GetRandom().Next(1, heroesCanChoose.Count + 1);
                    List<HeroBattleViewModel> heroes = new List<HeroBattleViewModel>();
                    for (int i = 0; i < total; i++)
                    {
                        int r = GetRandom().Next(0, heroesCanChoose.Count);
                        HeroBattleViewModel hero = heroesCanChoose[r];
                        heroesCanChoose.RemoveAt(r);
                        heroes.Add(hero);
                    }

                    HeroesAttackNormal.AddRange(heroes);
                    HeroesPrepareAttackNormal.AddRange(heroesCanChoose);
                }
            }
            else
            {
                HeroesAttackNormal.AddRange(HeroesPrepareAttackNormal);
                HeroesPrepareAttackNormal.Clear();
            }

            // Castability is recorded before the turn effects run and checked again afterwards. A
            // hero must be able to cast at both points to attack.
            Dictionary<HeroBattleViewModel, bool> dict = new Dictionary<HeroBattleViewModel, bool>();
            for (int i = 0; i < HeroesAttackNormal.Count; i++)
            {
                HeroBattleViewModel hero = HeroesAttackNormal[i];
                bool check = hero.CanCastSkill(hero.GetSkillNormalWillCast());
                dict.Add(hero, check);
            }

            // The outer callback runs after HandleOverallTurn and HandleHeroTurn. It only
            // registers the attack step as the next callback and brackets it with Increase and
            // Decrease.
            CallBackNextAction.SetActionCallBack(() =>
            {
                CallBackNextAction.SetActionCallBack(() =>
                {
                    CheckChangeBattleState();
                    if (BattleState == BattleState.BattleIsStart)
                    {
                        bool hasAttackNormal = false;
                        for (int i = 0; i < HeroesAttackNormal.Count; i++)
                        {
                            HeroBattleViewModel hero = HeroesAttackNormal[i];
                            SkillBattle skillBattle = hero.GetSkillNormalWillCast();
                            bool check = false;
                            TeamBattlePlayerViewModel team = GetTeamByHero(hero);
                            // A hero that died, cannot cast, or was not in the recorded group
                            // leaves its team's list without attacking. So does a hero that was
                            // blocked before the turn effects or finds no target.
                            if (hero.IsDead || !hero.CanCastSkill(skillBattle) || !dict.TryGetValue(hero, out check))
                            {
                                team.HeroesCanAttack.Remove(hero);
                                continue;
                            }

                            if (!check || !hero.FindTargets(skillBattle))
                            {
                                team.HeroesCanAttack.Remove(hero);
                                continue;
                            }

                            team.HeroesCanAttack.Remove(hero);
                            if (!hasAttackNormal)
                            {
                                // The end-of-attack check is registered once, on the first hero
                                // that really attacks. If no hero attacks, the round is closed
                                // directly below.
                                BattleManager.Instance.battleViewModel.CallBackNextAction
                                    .SetActionCallBack(CheckEndTurnForTeam1AtkNormal, true);
                            }

                            hasAttackNormal = true;
                            hero.PrepareToStartTurn(false);
                        }

                        if (!hasAttackNormal)
                        {
                            EndTurnForTeam1AttackNormal();
                        }
                    }
                    else
                    {
                        CheckEndWaveBattle();
                    }
                }, true);
                CallBackNextAction.Increase();
                CallBackNextAction.Decrease();
            }, true);
            CallBackNextAction.Increase();
            HandleOverallTurn(HeroesAttackNormal);
            HandleHeroTurn();
            CallBackNextAction.Decrease();
        }
        else
        {
            base.CheckAttackNormal();
        }
    }

    /// <summary>
    /// Follow-up after a team-1 normal attack. Each attacker and its targets are switched to
    /// HeroChild where one exists. Then one follow-up is chosen: a random counterattack by a
    /// target, or else a random double attack by an attacker, or else the round ends. A
    /// counterattacker gets callback as its done-callback, so these checks run again after the
    /// counter.
    /// </summary>
    public void CheckEndTurnForTeam1AtkNormal()
    {
        foreach (HeroBattleViewModel hero in HeroesAttackNormal)
        {
            Service<BuffBattleService>.Instance.CheckBlockTimesWhenAttack(hero);
        }

        StartLastActionOfSkill(HeroesAttackNormal, () =>
        {
            Action callback = null;
            callback = () =>
            {
                if (BattleManager.Instance.battleViewModel.ResetEffects != null)
                {
                    BattleManager.Instance.battleViewModel.ResetEffects();
                }

                bool hasAttackCounted = false;
                List<HeroBattleViewModel> heroesTotal = new List<HeroBattleViewModel>();
                foreach (HeroBattleViewModel hero in HeroesAttackNormal)
                {
                    // HeroChild stands in for the hero. Targets that pointed back at the original
                    // hero are repointed to the child, so links stay mutual.
                    HeroBattleViewModel hero1 = hero.HeroChild != null ? hero.HeroChild : hero;
                    List<HeroBattleViewModel> maxTargets = new List<HeroBattleViewModel>();
                    for (int i = 0; i < hero1.MaxTargets.Count; i++)
                    {
                        HeroBattleViewModel hero2 = hero1.MaxTargets[i];
                        HeroBattleViewModel hero3 = hero2.HeroChild != null ? hero2.HeroChild : hero2;
                        maxTargets.Add(hero3);
                        if (hero3 != hero1 && hero3.MaxTargets.Contains(hero))
                        {
                            hero3.MaxTargets.Remove(hero);
                            hero3.MaxTargets.Add(hero1);
                        }
                    }

                    hero1.MaxTargets.Clear();
                    hero1.MaxTargets.AddRange(maxTargets);
                    heroesTotal.Add(hero1);
                }

                HeroesAttackNormal.Clear();
                HeroesAttackNormal.AddRange(heroesTotal);

                foreach (HeroBattleViewModel hero in heroesTotal)
                {
                    // A dead or frozen attacker is unlinked from its targets, and a target left
                    // with no attackers is reset. If no attacker is left standing, the round ends.
                    if (hero.IsDead ||
                        BattleViewModel.HaveBuffAffects(hero.BuffsEffect, BuffControlEffectType.Frozen))
                    {
                        if (!hero.IsDoubleAttackNormal)
                        {
                            foreach (HeroBattleViewModel target in hero.MaxTargets)
                            {
                                target.MaxTargets.Remove(hero);
                                if (target.MaxTargets.Count == 0)
                                {
                                    target.Reset();
                                }
                            }
                        }
                        
                        hero.Reset();
                    }
                    else
                    {
                        hero.ResetAfterEachTimeAttackDone();
                        hasAttackCounted = true;
                    }
                }

                if (!hasAttackCounted)
                {
                    EndTurnForTeam1AttackNormal();
                    return;
                }

                HeroBattleViewModel heroAttackCounter = null;
                List<HeroBattleViewModel> heroesCanAttackCounter = new List<HeroBattleViewModel>();
                foreach (HeroBattleViewModel hero in heroesTotal)
                {
                    if (!hero.IsDead)
                    {
                        foreach (HeroBattleViewModel target in hero.MaxTargets)
                        {
                            if (target.CanAttackCounter && target.CanCastSkill(target.SkillWillCast) &&
                                !heroesCanAttackCounter.Contains(target))
                            {
                                heroesCanAttackCounter.Add(target);
                            }
                        }
                    }
                }

                // One counterattacker is chosen at random, and the other candidates are reset. The
                // counterattacker then strikes a single random hero among its own MaxTargets.
                if (heroesCanAttackCounter.Count > 0)
                {
                    int random = GetRandom().Next(0, heroesCanAttackCounter.Count);
                    heroAttackCounter = heroesCanAttackCounter[random];
                    heroesCanAttackCounter.RemoveAt(random);
                    foreach (HeroBattleViewModel target in heroesCanAttackCounter)
                    {
                        target.Reset();
                    }

                    List<HeroBattleViewModel> heroBattles = new List<HeroBattleViewModel>();
                    heroBattles.AddRange(heroAttackCounter.MaxTargets);

                    heroAttackCounter.MaxTargets.Clear();
                    random = GetRandom().Next(0, heroBattles.Count);
                    HeroBattleViewModel hero = heroBattles[random];
                    heroAttackCounter.MaxTargets.Add(hero);
                }

                if (heroAttackCounter != null)
                {
                    foreach (HeroBattleViewModel hero in heroesTotal)
                    {
                        if (!hero.IsDead)
                        {
                            hero.AnimationClip = null;
                            hero.AnimationAttackWillUse = null;
                            hero.ActionIdle();
                        }
                    }

                    heroAttackCounter.IsAttackCounter = true;
                    heroAttackCounter.CanAttackCounter = false;
                    if (!BattleManager.Instance.battleViewModel.IsFastBattle)
                    {
                        DamagePopupSingleton.Instance.ShowAttackCounter(heroAttackCounter);
                    }

                    Debug.Log("Attack counter: " + heroAttackCounter.IsTeam1);
                    heroAttackCounter.CallbackWhenAttackCounterDone = callback;
                    heroAttackCounter.PrepareToStartTurn(true);
                }
                else
                {
                    HeroBattleViewModel hero1 = null;
                    List<HeroBattleViewModel> heroesSpeedAttack = new List<HeroBattleViewModel>();
                    foreach (HeroBattleViewModel hero in heroesTotal)
                    {
                        if (hero.IsDead)
                        {
                            continue;
                        }

                        if (hero.CanDoubleAttackNormal)
                        {
                            heroesSpeedAttack.Add(hero);
                        }
                        else
                        {
                            hero.Reset();
                        }
                    }

                    // One random double attacker is chosen, and the others are reset. It becomes
                    // the whole attack group and re-targets with its normal skill. If it finds no
                    // target, the round ends.
                    if (heroesSpeedAttack.Count > 0)
                    {
                        Debug.Log("heroes speed attack: " + heroesSpeedAttack.Count);
                        int random = GetRandom().Next(0, heroesSpeedAttack.Count);
                        hero1 = heroesSpeedAttack[random];
                        heroesSpeedAttack.RemoveAt(random);
                        foreach (HeroBattleViewModel target in heroesSpeedAttack)
                        {
                            target.Reset();
                        }
                    }

                    if (hero1 != null)
                    {
                        HeroesAttackNormal.Clear();
                        HeroesAttackNormal.Add(hero1);
                        hero1.IsDoubleAttackNormal = true;
                        hero1.CanDoubleAttackNormal = false;
                        hero1.AnimationClip = null;
                        hero1.AnimationAttackWillUse = null;
                        if (hero1.SkillWillCast != null)
                        {
                            hero1.SkillWillCast.ResetSkill();
                        }

                        hero1.SkillWillCast = hero1.GetSkillNormalWillCast();
                        hero1.ClearTarget();
                        if (hero1.FindTargets(hero1.SkillWillCast))
                        {
                            Debug.Log("Double attack");
                            if (!BattleManager.Instance.battleViewModel.IsFastBattle)
                            {
                                DamagePopupSingleton.Instance.ShowDoubleAttack(hero1);
                            }

                            // When the double attack finishes, this method runs again, because the
                            // group now holds only the double attacker.
                            BattleManager.Instance.battleViewModel.CallBackNextAction
                                .SetActionCallBack(CheckEndTurnForTeam1AtkNormal, true);
                            hero1.PrepareToStartTurn(false);
                        }
                        else
                        {
                            hero1.Reset();
                            EndTurnForTeam1AttackNormal();
                        }
                    }
                    else
                    {
                        foreach (HeroBattleViewModel hero in heroesTotal)
                        {
                            if (!hero.IsDead)
                            {
                                hero.Reset();        
                            }
                        }
                        
                        EndTurnForTeam1AttackNormal();
                    }
                }
            };
            StartSkillPassiveBeforeEndTurnOfHero(HeroesAttackNormal, callback);
        });
    }

    /// <summary>
    /// Refills the turn lists: living heroes go to the attack lists and dead ones to the death
    /// lists, per team for team 1 and shared for the enemies.
    /// </summary>
    public override void ResetOverallTurn()
    {
        foreach (TeamBattlePlayerViewModel team in TeamPlayers)
        {
            team.HeroesCanAttackWhenDeath.Clear();
            foreach (HeroBattleViewModel hero in team.Heroes)
            {
                if (hero.IsDead)
                {
                    team.HeroesCanAttackWhenDeath.Add(hero);
                }
                else
                {
                    team.HeroesCanAttack.Add(hero);
                }
            }
        }

        foreach (HeroBattleViewModel heroEnemy in HeroesEnemy)
        {
            if (!heroEnemy.IsDead)
            {
                HeroesCanAttack.Add(heroEnemy);
            }
            else
            {
                HeroesCanAttackWhenDeath.Add(heroEnemy);
            }
        }
    }

    /// <summary>
    /// For team 1, only auto players' living teams offer skills for auto-casting, and only their
    /// ultimates, sorted by ascending current cooldown. With no auto player, the list is empty.
    /// </summary>
    protected override List<SkillBattle> GetSkillsCanCast(bool isTeam1)
    {
        if (isTeam1)
        {
            List<TeamBattlePlayerViewModel> players = TeamPlayers.Where(x => x.IsAuto).ToList();
            if (players.Count == 0)
            {
                return new List<SkillBattle>();
            }

            List<SkillBattle> skills = new List<SkillBattle>();
            foreach (TeamBattlePlayerViewModel player in players)
            {
                if (player.IsDead)
                {
                    continue;
                }

                foreach (SkillBattle skill in player.SkillsActive)
                {
                    if (skill.IsUltimate)
                    {
                        skills.Add(skill);
                    }
                }
            }

            if (skills.Count > 1)
            {
                skills.Sort((x, y) =>
                {
                    return x.CurrentCD.CompareTo(y.CurrentCD);
                });
            }

            return skills;
        }

        return base.GetSkillsCanCast(isTeam1);
    }

    /// <summary>
    /// Brings a lost battle back. Each team buys back, living enemies go idle, the turn lists are
    /// rebuilt, team 1 takes the first turn, and the fight restarts 0.5 s later with GlobalCDTeam1
    /// at its first-cooldown value.
    /// </summary>
    public override void Recover()
    {
        IsFinishBattle = false;
        IsRunning = true;
        Execute(new SetEnableForOverlayCommand {Argument = false});
        Debug.Log("Recover: " + Tick);
        GlobalCDTeam1 = GlobalCDFirstConstant;
        foreach (TeamBattlePlayerViewModel team in TeamPlayers)
        {
            team.ActionBuyBack();
        }

        foreach (HeroBattleViewModel hero in HeroesEnemy)
        {
            if (!hero.IsDead)
            {
                hero.ActionIdle();            
            }
        }
        
        ResetOverallTurn();
        SortListHeroes();
        IsTurnTeam1 = true;
        BattleState = BattleState.BattleIsPrepare;
        AddCallBack(0.5f, StartFight);
    }

    #region BATTLE MULTIPLAYER TEAM

    /// <summary>
    /// Matches a team by slot index, not by list position, and returns null when no team has that
    /// index. Other code indexes TeamPlayers directly with slot numbers, which matches only while
    /// each team sits at the position equal to its slot index.
    /// </summary>
    public TeamBattlePlayerViewModel GetTeamByTeamIndex(int teamIndex)
    {
        return TeamPlayers.FirstOrDefault(x => x.PlayerRealtime.SlotPlayer.Index == teamIndex);
    }

    public TeamBattlePlayerViewModel GetTeamByHero(HeroBattleViewModel hero)
    {
        for (int i = 0; i < TeamPlayers.Count; i++)
        {
            TeamBattlePlayerViewModel team = TeamPlayers[i];
            if (team.Heroes.Contains(hero))
            {
                return team;
            }
        }

        return null;
    }

    /// <summary>
    /// A summon belongs to the team of the hero it replaced.
    /// </summary>
    public TeamBattlePlayerViewModel GetTeamByHeroSummon(HeroBattleSummonViewModel hero)
    {
        for (int i = 0; i < TeamPlayers.Count; i++)
        {
            TeamBattlePlayerViewModel team = TeamPlayers[i];
            if (team.Heroes.Contains(hero.HeroIsReplaced))
            {
                return team;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the slot index of the hero's team, or -1 when no team holds the hero.
    /// </summary>
    public override int GetTeamIndexByHero(HeroBattleViewModel hero)
    {
        for (int i = 0; i < TeamPlayers.Count; i++)
        {
            TeamBattlePlayerViewModel team = TeamPlayers[i];
            if (team.Heroes.Contains(hero))
            {
                return team.PlayerRealtime.SlotPlayer.Index;
            }
        }

        return -1;
    }

    protected override void CheckStartFightWhenUpdateTick()
    {
    }

    /// <summary>
    /// While the battle is paused, IsRunning is false, and global cooldowns stop counting down.
    /// </summary>
    protected override void CheckGlobalCDWhenUpdateTick()
    {
        if (!IsRunning)
        {
            return;
        }

        base.CheckGlobalCDWhenUpdateTick();
    }

    /// <summary>
    /// Auto skill picking is suspended while the battle is paused.
    /// </summary>
    protected override void CheckAIAutoPickSkill()
    {
        if (!IsRunning)
        {
            return;
        }

        base.CheckAIAutoPickSkill();
    }

    /// <summary>
    /// Advances every hero and projectile by one TickInterval, then drops the removed ones. The
    /// index is stepped back after RemoveAt so the next item is not skipped. The COOP view model
    /// and the teams update last.
    /// </summary>
    protected override void CheckUpdateHeroesAndProjectilesWhenUpdateTick()
    {
        if (!IsRunning)
        {
            return;
        }

        for (int i = 0; i < AllHeroes.Count; i++)
        {
            HeroBattleViewModel heroViewModel = AllHeroes[i];
            heroViewModel.Update(TickInterval);
        }

        for (int i = 0; i < Projectiles.Count; i++)
        {
            ProjectileBattleViewModel projectile = Projectiles[i];
            projectile.Update(TickInterval);
            if (projectile.IsRemove)
            {
                Projectiles.RemoveAt(i--);
            }
        }

        for (int i = 0; i < AllHeroes.Count; i++)
        {
            HeroBattleViewModel hero = AllHeroes[i];
            if (hero.IsRemoved)
            {
                AllHeroes.RemoveAt(i--);
            }
        }

        COOPBattle.Update(TickInterval);
        foreach (TeamBattlePlayerViewModel team in TeamPlayers)
        {
            team.Update(TickInterval);
        }
    }

    /// <summary>
    /// Applies the current operation's inputs: auto switches per user, then skill picks toggled
    /// into the stack. After that, the queued panel picks are folded into each caster's chosen
    /// teams and targets.
    /// </summary>
    private void CheckInfoOfTick()
    {
        if (CurrentOperation != null)
        {
            foreach (UserState userState in CurrentOperation.UsersState)
            {
                foreach (TeamBattlePlayerViewModel team in TeamPlayers)
                {
                    Slot slot = team.PlayerRealtime.SlotPlayer;
                    if (!slot.Player.HasValue)
                    {
                        continue;
                    }

                    global::com.lanbeto.aya2.flatbuffers.multi.Player player = slot.Player.Value;
                    if (player.UserId == userState.UserId)
                    {
                        team.IsAuto = userState.IsAuto;
                        foreach (HeroBattleViewModel hero in team.Heroes)
                        {
                            hero.IsAuto = userState.IsAuto;
                        }

                        break;
                    }
                }
            }

            if (CurrentOperation.SkillsPick.Count > 0)
            {
                foreach (SkillPick skillPick in CurrentOperation.SkillsPick)
                {
                    AddSkillToStack(skillPick.HeroIndex, skillPick.SkillIndex);
                }

                // An empty stack hides the pick prompt. Otherwise the prompt shows only if showing
                // is currently allowed.
                if (_team1StackSkill.Count == 0)
                {
                    CanShowPickSkill = false;
                }
                else if (CanShowPickSkill)
                {
                    IsShowPickSkill = true;
                }

                if (!IsReconnecting)
                {
                    Execute(new ChangeStackSkillCommand {Argument = true});
                }
            }
        }

        // Panel picks work as toggles. Choosing a team already picked removes it. A new team is
        // added, and at the cap the oldest pick is dropped first. For example, with a cap of 2 and
        // picks [1, 3], a pick of 4 gives [3, 4].
        if (_team1PanelsWillBeStack.Count > 0)
        {
            List<TeamBattlePlayerViewModel> teams = new List<TeamBattlePlayerViewModel>();
            foreach (Target target in _team1PanelsWillBeStack)
            {
                TeamBattlePlayerViewModel teamCaster = TeamPlayers[target.CasterIndex];
                if (!teams.Contains(teamCaster))
                {
                    teams.Add(teamCaster);
                    teamCaster.MaxTargets.Clear();    
                }
                
                if (teamCaster.TeamsArePicking.Contains(target.TargetIndex))
                {
                    teamCaster.TeamsArePicking.Remove(target.TargetIndex);
                }
                else
                {
                    int max = GetNumberTeam(teamCaster.SkillWillCast);
                    max = max < teamCaster.TeamsCanPick.Count ? max : teamCaster.TeamsCanPick.Count;
                    if (teamCaster.TeamsArePicking.Count < max)
                    {
                        teamCaster.TeamsArePicking.Add(target.TargetIndex);
                    }
                    else
                    {
                        teamCaster.TeamsArePicking.RemoveAt(0);
                        teamCaster.TeamsArePicking.Add(target.TargetIndex);
                    }
                }
            }

            // Each touched caster's MaxTargets is rebuilt from the pickable heroes of all its
            // picked teams. The list was cleared above, so un-picked teams lose their heroes.
            foreach (TeamBattlePlayerViewModel teamCaster in teams)
            {
                foreach (int teamIndex in teamCaster.TeamsArePicking)
                {
                    TeamBattlePlayerViewModel teamBattle = TeamPlayers[teamIndex];
                    foreach (HeroBattleViewModel hero in teamBattle.Heroes)
                    {
                        if (teamCaster.MaxTargetsCanPick.Contains(hero))
                        {
                            teamCaster.MaxTargets.Add(hero);
                        }
                    }
                }
            }
            
            _team1PanelsWillBeStack.Clear();
            if (!IsReconnecting && _casting != null)
            {
                UpdatePanelUI(_casting.Caster);
            }
        }
    }

    /// <summary>
    /// While reconnecting, operations are replayed from Operations: each one whose Tick equals the
    /// current Tick is applied, OperationIndex advances, and the scan stops at the first later
    /// operation. In a live battle, the current tick's data is applied directly. While COOP is
    /// open, each auto team adds a random power step each tick.
    /// </summary>
    protected override void CheckForEachTick()
    {
        if (IsReconnecting)
        {
            // The forward scan relies on Operations being sorted by tick, which LoadOtherData does
            // after building them.
            while (OperationIndex < Operations.Count)
            {
                Operation operation = Operations[OperationIndex];
                if (operation.Tick == Tick)
                {
                    CurrentOperation = operation;
                    if (_isCOOPing && operation.Power > 0)
                    {
                        Debug.Log(operation.Power);
                        SetPower(operation.Power);
                    }

                    foreach (Target target in operation.PickTargets)
                    {
                        Target operationPick = new Target
                        {
                            CasterIndex = target.CasterIndex,
                            TargetIndex = target.TargetIndex
                        };
                        _team1PanelsWillBeStack.Add(operationPick);
                    }

                    CheckInfoOfTick();
                    OperationIndex++;
                    CurrentOperation = null;
                }
                else if (operation.Tick < Tick)
                {
                    Debug.Log("WTF????");
                    break;
                }
                else
                {
                    break;
                }
            }
        }
        else
        {
            CheckInfoOfTick();
        }

        if (_isCOOPing)
        {
            foreach (TeamBattlePlayerViewModel team in TeamPlayers)
            {
                if (team.IsAuto)
                {
                    int random = BattleManager.Instance.battleViewModel.GetRange(0, _numberRandomInOneTick.Count);
                    SetPower(_numberRandomInOneTick[random]);
                }
            }
        }
    }

    /// <summary>
    /// The skills of team 1's stack picked by the given team member, in stack order.
    /// </summary>
    public List<SkillBattle> GetStackSkillsByTeamIndexTeam1(int teamIndex)
    {
        return _team1StackSkill.Where(x => x.Caster.Index == teamIndex).ToList();
    }

    /// <summary>
    /// Counts the team-1 stack skills whose caster has this index. CanPickSkillIntoStack and
    /// AddSkillWillBeStack compare the count with the per-player cap.
    /// </summary>
    private int NumberSkillsArePickingOfPlayer(int heroIndex)
    {
        int total = 0;
        foreach (SkillBattle player in _team1StackSkill)
        {
            if (player.Caster.Index == heroIndex)
            {
                total++;
            }
        }

        return total;
    }

    /// <summary>
    /// Power adds up, and the meter shows it as a fraction of MaxScoreToPushPower. For example,
    /// Power 90 against a maximum of 180 gives 0.5.
    /// </summary>
    private void SetPower(short power)
    {
        Power += power;
        PowerPercent = Power * 1f / BattleConfigData.MaxScoreToPushPower;
    }

    /// <summary>
    /// COOP opens once ScoreCOOP reaches MaxScoreToCOOP. LastHit checks this after each scoring
    /// hit.
    /// </summary>
    public bool HasCOOP()
    {
        return ScoreCOOP >= BattleConfigData.MaxScoreToCOOP;
    }

    #region OVERRIDE COOP

    public override float CritBonus()
    {
        return COOPBattle.CritCOOP;
    }

    #endregion

    #region

    /// <summary>
    /// Returns the crit of the band containing power, using -1 as the not-found marker. For
    /// example, power 120 falls in [100, 150) and gives 1.5, while power 250 matches no band and
    /// gets the last band's MaxCrit, 3.
    /// </summary>
    private float GetCritOfPower(int power)
    {
        float crit = -1;
        foreach (COOP coop in COOPs)
        {
            if (power >= coop.FromScore && power < coop.ToScore)
            {
                crit = coop.Crit;
                break;
            }
        }

        if (crit == -1)
        {
            crit = COOPs[COOPs.Count - 1].MaxCrit;
        }

        Debug.Log("power: " + power + "; Crit: " + crit);
        return crit;
    }

    #endregion

    /// <summary>
    /// Opens COOP: the score is reset, a random miss band is chosen, the COOP UI is shown and
    /// CallBackNextAction is raised. After MaxTimeToCOOP, Power in the miss band ends COOP with no
    /// effect. Otherwise the crit is set from Power, current attacks are cut short, each usable
    /// COOP hero runs through the enemies, and the COOP skill's own turn may follow.
    /// </summary>
    private void ShowCOOP(LeaderBattleViewModel caster)
    {
        ScoreCOOP = 0;
        _isCOOPing = true;
        PowerPercent = 0;
        COOPMissIndex = BattleManager.Instance.battleViewModel.GetRange(0, COOPs.Count);
        Debug.Log("ShowCOOP: " + Tick + ";" + COOPMissIndex);

        Execute(new ShowOrHideCoopCommand {Argument = true});
        // reset closes COOP: it clears the meter, hides the UI and releases the CallBackNextAction
        // count raised just below.
        Action reset = () =>
        {
            Power = 0;
            PowerPercent = 0;
            _isCOOPing = false;
            Execute(new ShowOrHideCoopCommand() {Argument = false});
            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
        };
        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
        BattleManager.Instance.battleViewModel.AddCallBack(BattleConfigData.MaxTimeToCOOP, () =>
        {
            ResumeBattleWhenCOOP();
            COOP coop = COOPs[COOPMissIndex];
            Debug.Log("Power: " + Power + ";" + coop.FromScore + ";" + coop.ToScore);
            // Miss check. For example, if COOPMissIndex is 1, the miss band is [50, 100): Power 70
            // misses, and Power 120 triggers the COOP attack.
            if (Power >= coop.FromScore && Power < coop.ToScore)
            {
                Debug.Log("MISS!!!!!: " + Tick);
                reset();
            }
            else
            {
                if (COOPBattle.FindTargets(COOPBattle.SkillsActive[0]))
                {
                    _isMoreHeroAttackingCOOP = true;
                    
                    Debug.Log("COOP!!!!!: " + Tick);
                    COOPBattle.CritCOOP = GetCritOfPower(Power);
                    if (BattleManager.Instance.battleViewModel.ResetEffects != null)
                    {
                        BattleManager.Instance.battleViewModel.ResetEffects();
                    }

                    foreach (HeroBattleViewModel hero in AllHeroes)
                    {
                        if (hero.CanUse && !hero.IsDead)
                        {
                            hero.ResetEffects();
                        }
                    }

                    BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
                    // A hero still acting or away from its anchor is snapped back to its anchor
                    // and set idle. Each such hero releases one count of CallBackNextAction.
                    Action<HeroBattleViewModel> lastHit = (hero) =>
                    {
                        if (hero.State != HeroBattleState.Idle || !hero.IsInAnchorPoint())
                        {
                            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
                            hero.NextPositionModel = hero.AnchorPosition;
                            hero.PositionModel = hero.AnchorPosition;
                            hero.PositionView = hero.PositionModel;
                            hero.Direction = hero.GetDirection(hero.PositionModel, hero.PositionModel);
                            hero.ActionIdle();
                        }
                    };

                    if (caster.IsHero())
                    {
                        HeroBattleViewModel hero = (HeroBattleViewModel) caster;
                        if (!hero.IsDoubleAttackNormal && !hero.IsAttackCounter)
                        {
                            Debug.Log("Last hit of group hero");
                            foreach (HeroBattleViewModel hero1 in HeroesAttackNormal)
                            {
                                lastHit(hero1);
                            }
                        }
                        else
                        {
                            Debug.Log("Last hit of hero");
                            lastHit(hero);
                        }
                    }
                    else if (caster is TeamBattlePlayerViewModel)
                    {
                        Debug.Log("Last hit of skill");
                        if (caster.CurrentAnimation != null)
                        {
                            caster.ResetCurrentAnimation();
                            BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
                        }
                    }

                    // The pending callback is taken before the COOP run replaces it. Later it is
                    // either handed to COOPBattle as its finish callback or run directly.
                    Action action = BattleManager.Instance.battleViewModel.CallBackNextAction.GetActionCallBack();
                    List<HeroBattleViewModel> heroes = COOPBattle.GetAllHeroes();
                    List<HeroBattleViewModel> targets = HeroesEnemy.ToList();
                    foreach (HeroBattleViewModel hero in heroes)
                    {
                        if (hero.IsDead ||
                            BattleViewModel.HaveBuffAffects(hero.BuffsEffect, BuffControlEffectType.Stun))
                        {
                            continue;
                        }

                        // Run destination: 8 units past the enemies' point in the hero's facing
                        // direction, at the hero's own height. z is set equal to that height.
                        Vector3 position = GetPointOfTargets(targets);
                        position.x += hero.Direction * 8;
                        position.y = hero.PositionModel.y;
                        position.z = position.y;
                        BattleManager.Instance.battleViewModel.CallBackNextAction.Increase();
                        hero.MaxTargets.AddRange(targets);
                        hero.Targets.AddRange(targets);
                        hero.ActionMove(GetRandom().Next(5, 10), position, HeroBattleViewModel.MoveType.MovePassTarget, true);
                        // Each hero sent running raises the number of last hits that
                        // IsLastHitOfTurn waits for during the COOP run.
                        _maxHeroIsAttackedCOOP++;
                    }

                    // When every run has finished, the heroes return to their anchors and the COOP
                    // counters reset. One second later, the COOP skill's turn is started, or the
                    // saved callback runs.
                    CallBackNextAction.SetActionCallBack(() =>
                    {
                        foreach (HeroBattleViewModel hero in heroes)
                        {
                            if (hero.IsDead)
                            {
                                continue;
                            }

                            hero.ClearTarget();
                            hero.NextPositionModel = hero.AnchorPosition;
                            hero.PositionModel = hero.AnchorPosition;
                            hero.PositionView = hero.PositionModel;
                            hero.ActionIdle();
                        }

                        ResetWhenHeroAttackCOOPDone();
                        AddCallBack(1f, () =>
                        {
                            if (GetRate() <= 100.00)
                            {
                                Debug.Log("BONUS DAMAGE!!!!!: " + Tick);
                                COOPBattle.CallbackWhenFinish = action;
                                COOPBattle.PrepareToStartTurn(true);
                            }
                            else
                            {
                                Debug.Log("MISS BONUS DAMAGE!!!!!: " + Tick);
                                action();
                            }
                        });
                    }, false);
                    BattleManager.Instance.battleViewModel.CallBackNextAction.Decrease();
                }
                else
                {
                    Debug.Log("COOP BUT CAN'T CAST!!!!! (WTFFFF???)");
                }

                reset();
            }
        });
    }

    /// <summary>
    /// Clears the COOP run state, so IsLastHitOfTurn goes back to normal group checks and the next
    /// COOP starts counting from zero.
    /// </summary>
    private void ResetWhenHeroAttackCOOPDone()
    {
        _isMoreHeroAttackingCOOP = false;
        _countHeroIsAttackedCOOP = 0;
        _maxHeroIsAttackedCOOP = 0;
    }

    /// <summary>
    /// The team-1 panel skill waiting for picks. CheckTurnForTeam sets it and clears it when the
    /// pick window closes; SendPickTeam does nothing while it is null.
    /// </summary>
    private SkillBattle _casting;

    #endregion

    #region OVERRIDE BATTLE MULTIPLAYER TEAM

    /// <summary>
    /// Team 1 may stack a skill while its caster is under the per-player pick cap. Team 2 may stack
    /// only while fewer than QueueSkill skills are waiting.
    /// </summary>
    public override bool CanPickSkillIntoStack(List<SkillBattle> skillsWillCast, SkillBattle skillBattle, bool isTeam1)
    {
        if (isTeam1)
        {
            if (NumberSkillsArePickingOfPlayer(skillBattle.Caster.Index) >=
                GameDefine.MAX_NUMBER_TO_PICK_SKILL_MULTI_20_HEROES)
            {
                return false;
            }

            return true;
        }

        if (skillsWillCast.Count < QueueSkill)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// heroIndex is used as a team slot index. The pick is sent when the skill is already stacked,
    /// so that picking it again removes it, or when the player is under the cap. The stack changes
    /// only when the pick returns in a tick.
    /// </summary>
    public override void AddSkillWillBeStack(int heroIndex, int skillIndex, bool canChangeIndex = true)
    {
        TeamBattlePlayerViewModel team = GetTeamByTeamIndex(heroIndex);
        if (team.IsDead)
        {
            return;
        }
        if (team != null)
        {
            if (HasExistedSkill(heroIndex, skillIndex) ||
                NumberSkillsArePickingOfPlayer(heroIndex) < GameDefine.MAX_NUMBER_TO_PICK_SKILL_MULTI_20_HEROES)
            {
                SendPickSkill((sbyte) heroIndex, (sbyte) skillIndex);
            }
        }
    }

    /// <summary>
    /// Toggles the team's active skill in its side's stack: a skill already present is removed, and
    /// any other skill is appended at the end.
    /// </summary>
    public override void AddSkillToStack(int heroIndex, int skillIndex)
    {
        TeamBattlePlayerViewModel team = GetTeamByTeamIndex(heroIndex);
        if (team.IsDead)
        {
            return;
        }

        List<SkillBattle> teamStackSkills = GetStackSkillByTeam(team.IsTeam1);
        SkillBattle skill = team.SkillsActive[skillIndex];
        for (int i = 0; i < teamStackSkills.Count; i++)
        {
            SkillBattle skillBattle = teamStackSkills[i];
            if (skillBattle == skill)
            {
                teamStackSkills.RemoveAt(i);
                return;
            }
        }

        teamStackSkills.Add(skill);
    }

    /// <summary>
    /// Scores COOP. Hits on team 1 add the hit or death score. Team-1 skill or hero hits on an
    /// enemy that survives add their own score, and once the total reaches the threshold, the
    /// battle pauses and COOP opens a third of the target's animation later. Enemy kills score
    /// nothing.
    /// </summary>
    public override void LastHit(LeaderBattleViewModel caster, HeroBattleViewModel target, bool isTargetDead)
    {
        if (target.IsTeam1)
        {
            ScoreCOOP += isTargetDead
                ? BattleConfigData.ScorePowerWhenHeroDie
                : BattleConfigData.ScorePowerWhenHeroHit;
            return;
        }

        if (isTargetDead)
        {
            return;
        }

        if (caster is TeamBattlePlayerViewModel)
        {
            ScoreCOOP += BattleConfigData.ScorePowerWhenHeroUserSkill;
            if (HasCOOP())
            {
                AddCallBack(target.CurrentAnimation.Duration / 3, () =>
                {
                    PauseBattleWhenCOOP();
                    ShowCOOP(caster);
                });
            }
        }
        else if (caster.IsHero())
        {
            ScoreCOOP += BattleConfigData.ScorePowerWhenHeroUseAtk;
            if (HasCOOP())
            {
                AddCallBack(target.CurrentAnimation.Duration / 3, () =>
                {
                    PauseBattleWhenCOOP();
                    ShowCOOP(caster);
                });
            }
        }
    }

    /// <summary>
    /// Fast-forwards after a reconnect by calling Update until Tick is
    /// _defaultLimitTickToOverlocking short of the server tick. For example, with a limit of 1000
    /// and a margin of 100, it runs until Tick 900. It then ends overclocking, rebuilds the buff
    /// views, stack and panel UI that the replay skipped, and restores the time scale.
    /// </summary>
    public override void LogicOverlocking()
    {
        Execute(new PrepareBattleCommand());
        if (LimitTickWhenReconnect > _defaultLimitTickToOverlocking)
        {
            while (Tick < LimitTickWhenReconnect - _defaultLimitTickToOverlocking)
            {
                Update();
            }
        }

        IsOverclocking = false;
        foreach (HeroBattleViewModel hero in AllHeroes)
        {
            if (hero.CanUse && !hero.IsDead)
            {
                hero.CheckCreateBuffView();
            }
        }

        Execute(new ChangeStackSkillCommand {Argument = true});
        if (_casting != null)
        {
            ShowPanelCanPickUI(_casting.Caster);
            UpdatePanelUI(_casting.Caster);
        }

        BattleManager.Instance.TimeScale = _defaultTimeScaleToReconnect;
        Debug.Log("end overlocking: " + Tick);
    }

    #endregion

    #region COMMAND

    /// <summary>
    /// Builds the result record from the final state and the local player's team slot. Only a win
    /// is saved to the server before FinishBattleCommand runs; a loss finishes directly.
    /// </summary>
    protected override void SaveData()
    {
        // Operations are sorted by tick before the result record takes a reference to this battle.
        Operations.Sort((x, y) => x.Tick.CompareTo(y.Tick));
        battleResultData = new BattleRealtimeResultData();
        BattleRealtimeResultData battleResultDataAux = (BattleRealtimeResultData) battleResultData;
        battleResultDataAux.Leader = LeaderOfTeam1;
        battleResultDataAux.Battle = this;
        battleResultDataAux.BattleResult = ConvertFromBattleStateToBattleResult(BattleState);
        battleResultDataAux.BattleType = BattleType;
        battleResultDataAux.ViewName = BattleState == BattleState.BattleIsWin
            ? "BattleSpecialBossWinView"
            : "BattleSpecialBossLoseView";
        battleResultDataAux.MasterBattleMultiEvent = BattleMultiInputData.MasterBattleMultiEvent;
        battleResultDataAux.MasterBattleRealtimeMode = BattleMultiInputData.MasterBattleRealtimeMode;
        TeamBattlePlayerViewModel team = null;
        for (int i = 0; i < TeamPlayers.Count; i++)
        {
            TeamBattlePlayerViewModel teamBattle = TeamPlayers[i];
            if (teamBattle.IsMyTeam)
            {
                team = teamBattle;
                break;
            }
        }

        battleResultDataAux.MasterPlayerMultiSlot = team.TeamSlot;
        Debug.Log("End Battle At Tick: " + Tick);
        if (BattleState == BattleState.BattleIsWin)
        {
            Service<BattleService>.Instance.SaveBattleMulti(battleResultDataAux, (BusinessResult) =>
            {
                Execute(new FinishBattleCommand());
            });
        }
        else
        {
            Execute(new FinishBattleCommand());
        }
    }

    /// <summary>
    /// The battle is over for this player: quit it and go back to the lobby, as a confirmed leave does.
    /// </summary>
    protected void MoveWhenEndBattle()
    {
        Execute(new QuitCommand());
        uFrameKernel.Instance.Publish(new OpenScreenCommand {ContentType = typeof(LobbyViewModel), Schedule = true});
    }

    /// <summary>
    /// A user's auto switch from a tick applies to that user's team and its heroes.
    /// </summary>
    public override void CreateUserState(long userId, bool isAuto)
    {
        foreach (TeamBattlePlayerViewModel team in TeamPlayers)
        {
            Slot slot = team.PlayerRealtime.SlotPlayer;
            if (slot.Player.HasValue && slot.Player.Value.UserId == userId)
            {
                team.IsAuto = isAuto;
                foreach (HeroBattleViewModel hero in team.Heroes)
                {
                    hero.IsAuto = isAuto;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Stores -1 as the saved multi-battle id before the base class leaves the scene.
    /// </summary>
    public override void BackToMainScene()
    {
        Service<LobbyService>.Instance.SaveBattleMultiId(-1, null);
        base.BackToMainScene();
    }

    /// <summary>
    /// A replaying client does not re-send the result. A win plays the end animation and moves to
    /// the lobby after the animation delay.
    /// </summary>
    public override void EndBattle()
    {
        if (!IsReconnecting)
        {
            SendEndBattle();
        }

        if (BattleState == BattleState.BattleIsWin)
        {
            Execute(new AnimationForEndBattleCommand());
            AddCallBack(GameDefine.TIME_OF_ANIMATION_END, () => MoveWhenEndBattle());
        }
    }

    /// <summary>
    /// COOP pauses the battle the same way a dropped connection does.
    /// </summary>
    public void PauseBattleWhenCOOP()
    {
        PauseBattle(true);
    }

    public void ResumeBattleWhenCOOP()
    {
        ResumeBattle();
    }

    /// <summary>
    /// Converts the skill's target count into a number of teams: One to Four give 1 to 4, All gives
    /// every team, and any other value gives 0.
    /// </summary>
    private int GetNumberTeam(SkillBattle skillBattle)
    {
        int total = 0;
        switch (skillBattle.MasterSkill.SkillComponent.SkillNumberTarget)
        {
            case SkillNumberTarget.One:
                total = 1;
                break;
            case SkillNumberTarget.Two:
                total = 2;
                break;
            case SkillNumberTarget.Three:
                total = 3;
                break;
            case SkillNumberTarget.Four:
                total = 4;
                break;
            case SkillNumberTarget.All:
                total = TeamPlayers.Count;
                break;
        }

        return total;
    }

    /// <summary>
    /// Hides the panels of every team the caster could pick.
    /// </summary>
    private void HidePanelCanPickUI(LeaderBattleViewModel caster)
    {
        HidePanelCanPickCommand command = new HidePanelCanPickCommand();
        command.Panels = new List<int>();
        command.Panels.AddRange(caster.TeamsCanPick);
        Execute(command);
    }

    /// <summary>
    /// Highlights the teams currently picked for the caster.
    /// </summary>
    private void UpdatePanelUI(LeaderBattleViewModel caster)
    {
        UpdateUIForPanelCommand command = new UpdateUIForPanelCommand();
        command.Panels = new List<int>();
        command.Panels.AddRange(caster.TeamsArePicking);
        Execute(command);
    }

    /// <summary>
    /// Shows the pickable panels to all players. Only the player who owns the caster's team can
    /// pick; others only see them.
    /// </summary>
    private void ShowPanelCanPickUI(LeaderBattleViewModel caster)
    {
        ShowPanelCanPickCommand command = new ShowPanelCanPickCommand();
        command.Panels = new List<int>();
        bool isMy = false;
        if (caster.IsHero())
        {
            TeamBattlePlayerViewModel team = null;
            if (caster is HeroBattleViewModel)
            {
                team = GetTeamByHero((HeroBattleViewModel) caster);
            }
            else
            {
                team = GetTeamByHeroSummon((HeroBattleSummonViewModel) caster);
            }

            isMy = team.IsMyTeam;
        }
        else if (caster is TeamBattlePlayerViewModel)
        {
            isMy = ((TeamBattlePlayerViewModel) caster).IsMyTeam;
        }

        command.CanPick = isMy;
        command.Panels.AddRange(_casting.Caster.TeamsCanPick);
        Execute(command);
    }


    /// <summary>
    /// Returns slots 1 to totalSlot that hold no hero, followed by slots whose every non-support
    /// hero is dead. For example, with 3 slots, a dead hero in slot 1 and a living one in slot 2,
    /// the result is [3, 1].
    /// </summary>
    public override List<int> GetSlotEmptyInTeam(LeaderBattleViewModel caster)
    {
        int totalSlot = 1;
        List<HeroBattleViewModel> heroBattles;
        if (caster.IsTeam1)
        {
            TeamBattlePlayerViewModel team = null;
            if (caster is HeroBattleViewModel)
            {
                team = GetTeamByHero((HeroBattleViewModel) caster);
                heroBattles = team.Heroes;
                if (caster.UserFormation != null)
                {
                    totalSlot = PositionManager.Instance.GetMaxSlotInTeam(caster.UserFormation.MasterFormation.Type);
                }
            }
            else if (caster is HeroBattleSummonViewModel)
            {
                team = GetTeamByHeroSummon((HeroBattleSummonViewModel) caster);
                heroBattles = team.Heroes;
                if (caster.UserFormation != null)
                {
                    totalSlot = PositionManager.Instance.GetMaxSlotInTeam(caster.UserFormation.MasterFormation.Type);
                }
            }
            else
            {
                heroBattles = new List<HeroBattleViewModel>();
            }
        }
        else
        {
            heroBattles = HeroesEnemy.ToList();
            totalSlot = PositionManager.Instance.GetMaxSlotOfTeam2BattleMulti();
        }

        Dictionary<int, bool> deads = new Dictionary<int, bool>();
        List<int> emptys = new List<int>();
        List<int> slots = new List<int>();
        foreach (HeroBattleViewModel hero in heroBattles)
        {
            if (hero.IsHeroSupport())
            {
                continue;
            }

            if (!slots.Contains(hero.SlotIndex))
            {
                slots.Add(hero.SlotIndex);
            }

            // A shared slot counts as dead only while every hero in it is dead; one living hero
            // clears the flag.
            if (!deads.ContainsKey(hero.SlotIndex))
            {
                deads.Add(hero.SlotIndex, hero.IsDead);    
            }
            else
            {
                bool isDead = false;
                deads.TryGetValue(hero.SlotIndex, out isDead);
                if (isDead && !hero.IsDead)
                {
                    deads[hero.SlotIndex] = hero.IsDead;    
                }   
            }
        }

        for (int i = 1; i <= totalSlot; i++)
        {
            if (!slots.Contains(i))
            {
                emptys.Add(i);
            }
        }

        foreach (KeyValuePair<int, bool> dead in deads)
        {
            if (dead.Value)
            {
                emptys.Add(dead.Key);
            }
        }

        return emptys;
    }

    /// <summary>
    /// Returns the first hero in the caster's team at slotIndex, or null when there is none or the
    /// caster is of another type.
    /// </summary>
    public override HeroBattleViewModel GetSlotHeroEmptyBySlotIndex(LeaderBattleViewModel caster, int slotIndex)
    {
        if (caster is HeroBattleViewModel || caster is HeroBattleSummonViewModel)
        {
            TeamBattlePlayerViewModel team = null;
            team = caster is HeroBattleViewModel
                ? GetTeamByHero((HeroBattleViewModel) caster)
                : GetTeamByHeroSummon((HeroBattleSummonViewModel) caster);
            List<HeroBattleViewModel> heroBattles = team.GetAllHeroes();
            foreach (HeroBattleViewModel hero in heroBattles)
            {
                if (hero.SlotIndex == slotIndex)
                {
                    return hero;
                }
            }
        }
        else if (caster is TeamBattlePlayerViewModel || caster is COOPBattleViewModel)
        {
            List<HeroBattleViewModel> heroBattles = caster.GetAllHeroes();
            foreach (HeroBattleViewModel hero in heroBattles)
            {
                if (hero.SlotIndex == slotIndex)
                {
                    return hero;
                }
            }
        }

        return null;
    }

    public override void ClearSkillOnUI()
    {
    }

    /// <summary>
    /// Team-1 heroes may not use ultimates themselves. GetSkillsCanCast offers team-1 ultimates
    /// only from the teams.
    /// </summary>
    public override bool CanUseSkillActive(HeroBattleViewModel hero, SkillBattle skillBattle)
    {
        if (hero.IsTeam1 && skillBattle.IsUltimate)
        {
            return false;
        }

        return true;
    }

    public override void LoadBGMusic()
    {
        BackgroundMusicId = Service<MasterSettingService>.Instance.GetMusicByType("RealtimeBattle");
    }

    protected override Vector3 GetPositionCameraDefault()
    {
        return GameDefine.CameraPositionDefaultRealtime;
    }

    public override Vector3 GetAnchorPointForTeam1(UserFormation userFormation, int heroIndex, int teamIndex = 0)
    {
        return PositionManager.Instance.GetPositionForTeamByDeckOfBattleMultiTeam1(teamIndex,
            userFormation.MasterFormation.Type, heroIndex);
    }

    #endregion

    #region OVERRIDE USER

    /// <summary>
    /// Fixed default attack, defence and counter rate for this battle mode.
    /// </summary>
    protected override void LoadInputData()
    {
        this.BattleMultiInputData = (BattleMultiInputData) BattleManager.Instance.BattleInputData;
        AtkDefault = 30;
        DefDefault = 100;
        CounterRate = 100;
    }

    /// <summary>
    /// For a reconnect, the method takes the seed and server tick and turns on overclocking when
    /// the tick is past zero. It records the received ticks as sorted Operations, stores the
    /// continue ticks, and rebuilds each player from the deck in its slot. A fresh battle takes
    /// only the seed from the room info.
    /// </summary>
    protected override void LoadOtherData()
    {
        IsAutoCastForTeam1 = false;
        IsAutoCastForTeam2 = true;
        if (this.BattleMultiInputData.IsReconnect)
        {
            IsReconnecting = true;
            Seed = this.BattleMultiInputData.BattleInfoRecv.Seed;
            LimitTickWhenReconnect = this.BattleMultiInputData.BattleInfoRecv.Tick;
            if (LimitTickWhenReconnect > 0)
            {
                IsOverclocking = true;
            }
            
            TickOverlocking = LimitTickWhenReconnect;
            Debug.Log("Tick length: " + this.BattleMultiInputData.BattleInfoRecv.TicksLength);
            for (int i = 0; i < this.BattleMultiInputData.BattleInfoRecv.TicksLength; i++)
            {
                TickRecv? tickNullable = this.BattleMultiInputData.BattleInfoRecv.Ticks(i);
                TickRecv tickRecv = tickNullable.Value;
                CreateOperation(tickRecv);
            }
            
            Operations.Sort((x, y) => x.Tick.CompareTo(y.Tick));
            
            for (int i = 0; i < this.BattleMultiInputData.BattleInfoRecv.ContinousTicksLength; i++)
            {
                int tick = this.BattleMultiInputData.BattleInfoRecv.ContinousTicks(i);
                ContinueTicks.Add(tick);
            }

            for (int i = 0; i < this.BattleMultiInputData.BattleInfoRecv.SlotsLength; i++)
            {
                Slot? playerNullable = this.BattleMultiInputData.BattleInfoRecv.Slots(i);
                Slot player = playerNullable.Value;
                global::com.lanbeto.aya2.flatbuffers.multi.Player temp = player.Player.Value;

                UserFormation userFormation = null;
                List<UserHero> userHeroes = null;
                List<UserHeroSlot> userHeroSlots = null;
                Dictionary<string, object> dict = Parser.GetDict(temp.Deck);
                BattleUserDeck userDeck = new BattleUserDeck();
                userDeck.ParseDict(dict);
                Service<BattleModelService>.Instance.GetUserDeckInfoFromBattleUserDeck(userDeck, out userFormation,
                    out userHeroes,
                    out userHeroSlots);
                PlayerRealtimeBattle playerBattle =
                    Service<BattleModelService>.Instance.CreatePlayerRealtimeBattle(player, userFormation, userHeroes,
                        userHeroSlots);
                BattleMultiInputData.Players.Add(playerBattle);
            }
        }
        else
        {
            IsReconnecting = false;
            IsOverclocking = false;
            LimitTickWhenReconnect = 0;
            TickOverlocking = 0;
            Seed = BattleMultiInputData.RoomUpdateRecv.RoomInfo.Value.Seed;
        }
    }

    protected override void AddBackgroundData()
    {
    }

    protected override List<long> GetWavesId()
    {
        return new List<long>() {BattleMultiInputData.MasterBattleRealtimeMode.Wave};
    }

    /// <summary>
    /// Builds one ally wave holding every player's heroes. Each hero's slot index comes from the
    /// matching user hero slot. The COOP view model is built from the event's coop slot and shares
    /// the TeamPlayers list.
    /// </summary>
    protected override void CreateTotalAlly()
    {
        WaveBattlePlayerRealtime wavePlayers = new WaveBattlePlayerRealtime();
        wavePlayers.Players.AddRange(BattleMultiInputData.Players);
        foreach (PlayerRealtimeBattle player in wavePlayers.Players)
        {
            foreach (HeroBase hero in player.Heroes)
            {
                wavePlayers.HeroesData.Add(hero);
                HeroBattleViewModel heroBattle = CreateHeroViewModel(hero, true);
                foreach (UserHeroSlot userHeroSlot in player.UserHeroSlots)
                {
                    if (userHeroSlot.UserHeroId == hero.Id)
                    {
                        heroBattle.SlotIndex = userHeroSlot.SlotIndex;
                        break;
                    }
                }

                player.HeroesViewModel.Add(heroBattle);
            }
        }

        WavesTeam1.Add(wavePlayers);
        COOPBattleViewModel coop = Core.MVVM.MVVM.CreateViewModel<COOPBattleViewModel>();
        coop.IsTeam1 = true;
        coop.SlotCOOP =
            DataService<long, MasterData>.Instance.Get<MasterPlayerMultiSlot>(BattleMultiInputData
                .MasterBattleMultiEvent.CoopSlot.CoopSlotId);
        coop.CoopSlot = BattleMultiInputData.MasterBattleMultiEvent.CoopSlot;
        coop.InitHero();
        coop.TeamPlayers = TeamPlayers;
        COOPBattle = coop;
    }

    /// <summary>
    /// Creates the teams, player items and panels through commands, then adds each hero to its team
    /// and to the global hero lists. Each hero is placed at the anchor for its formation slot and
    /// team index, and Tick is synced.
    /// </summary>
    protected override void PrepareHeroesForTeamAlly()
    {
        Execute(new CreateTeamsCommand {Argument = null});
        Execute(new CreatePlayersItemCommand());
        Execute(new LoadPanelsForTeamsCommand());
        WaveBattlePlayerRealtime wave = (WaveBattlePlayerRealtime) WavesTeam1[CurrentTeam];
        ResetAllGlobalCD();
        foreach (PlayerRealtimeBattle player in wave.Players)
        {
            TeamBattlePlayerViewModel team = GetTeamByTeamIndex(player.SlotPlayer.Index);
            team.UserFormation = player.UserFormation;
            foreach (HeroBattleViewModel hero in player.HeroesViewModel)
            {
                team.Heroes.Add(hero);
                team.HeroesCanAttack.Add(hero);
                // The team whose player matches the logged-in user is marked as this client's
                // team.
                if (team.PlayerRealtime.SlotPlayer.Player.Value.UserId ==
                    Service<UserInfoService>.Instance.UserInfo.Id)
                {
                    team.IsMyTeam = true;
                    MyTeam = team;
                }

                // A bot's team starts in auto mode.
                if (team.PlayerRealtime.SlotPlayer.PlayerType == PlayerType.BOT)
                {
                    hero.IsAuto = true;
                    team.IsAuto = true;
                }
                
                hero.UserFormation = team.UserFormation;
                hero.InitHero();
                Heroes.Add(hero);
                AllHeroes.Add(hero);
                hero.AnchorPositionDefault =
                    GetAnchorPointForTeam1(hero.UserFormation, hero.SlotIndex - 1, team.Index);
                hero.CheckUpdateAnchorPoint();
                hero.NextPositionModel = hero.AnchorPosition;
                hero.PositionView = hero.NextPositionModel;
                hero.PositionModel = hero.NextPositionModel;
                hero.Tick = Tick;
                if (IsShowHPOfAlly())
                {
                    hero.Execute(new LoadHealthBarCommand());
                    hero.Execute(new DisableHealthBarCommand());
                }
            }
        }
        
        ListSkillBattleIconManager.Clear();
        Execute(new CreateListSkillBattleIconManagerCommand());
    }

    /// <summary>
    /// Creates one skill icon manager per team; only the local player's own icons can be used. Fast
    /// battles create none.
    /// </summary>
    public override void CreateListSkillBattleIconManager(CreateListSkillBattleIconManagerCommand command)
    {
        if (IsFastBattle)
        {
            return;
        }

        foreach (TeamBattlePlayerViewModel team in TeamPlayers)
        {
            SkillBattleIconManagerViewModel skillBattleIconManager = Core.MVVM.MVVM.CreateViewModel<SkillBattleIconManagerViewModel>();
            skillBattleIconManager.Index = team.SlotIndex;
            skillBattleIconManager.Owner = team;
            ListSkillBattleIconManager.Add(skillBattleIconManager);
            LoadSkillBattleIconDataCommand command1 = new LoadSkillBattleIconDataCommand
                {Skills = team.SkillsActive, IsUse = team.IsMyTeam};
            skillBattleIconManager.Execute(command1);
        }
    }

    /// <summary>
    /// Only non-support enemy heroes start in the shared attack list.
    /// </summary>
    protected override void PrepareHeroesCanAttack()
    {
        HeroesCanAttack.Clear();
        HeroesCanAttack.AddRange(HeroesEnemy.Where(x => !x.IsHeroSupport()));
    }


    /// <summary>
    /// A slot still READY shows as waiting; any other state shows as load done.
    /// </summary>
    public override void CreatePlayersItem(CreatePlayersItemCommand command)
    {
        foreach (TeamBattlePlayerViewModel team in TeamPlayers)
        {
            PlayerItemViewModel playerItem = Core.MVVM.MVVM.CreateViewModel<PlayerItemViewModel>();
            playerItem.UserId = team.PlayerRealtime.SlotPlayer.Player.Value.UserId;
            playerItem.Name = team.PlayerRealtime.SlotPlayer.Player.Value.Name;
            playerItem.DisplayStatus = team.PlayerRealtime.SlotPlayer.State == (sbyte) PlayerState.READY
                ? Localize.Get("WAITING")
                : Localize.Get("LOAD_DONE");
            Players.Add(playerItem);
        }
    }

    public override void PushPower(PushPowerCommand command)
    {
        SendPushPower();
    }

    /// <summary>
    /// Creates one team per player. The team index and slot index come from the player's slot, and
    /// the team slot master data is looked up at that index in the event's slot list.
    /// </summary>
    public override void CreateTeams(CreateTeamsCommand command)
    {
        base.CreateTeams(command);
        WaveBattlePlayerRealtime wave = (WaveBattlePlayerRealtime) WavesTeam1[CurrentTeam];
        for (int i = 0; i < wave.Players.Count; i++)
        {
            PlayerRealtime playerRealtime = wave.Players[i];
            TeamBattlePlayerViewModel team = Core.MVVM.MVVM.CreateViewModel<TeamBattlePlayerViewModel>();
            team.PlayerRealtime = playerRealtime;
            team.IsTeam1 = true;
            team.Index = playerRealtime.SlotPlayer.Index;
            team.SlotIndex = team.Index;
            team.TeamSlot =
                DataService<long, MasterData>.Instance.Get<MasterPlayerMultiSlot>(BattleMultiInputData
                    .MasterBattleMultiEvent.Slots[team.Index]);
            team.InitHero();
            TeamPlayers.Add(team);
        }
    }

    /// <summary>
    /// true opens the continue-or-leave confirm, with the same choices as OpenConfirmContinue.
    /// false closes the continue popup.
    /// </summary>
    public override void ShowOrHidePopupContinue(ShowOrHidePopupContinueCommand command)
    {
        if (command.Argument)
        {
            uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand
            {
                Title = Localize.Get("BattleSpecialBossRealtime_Confirm_Tittle"),
                Content = Localize.Get("BattleSpecialBossRealtime_Confirm_Content"),
                TextYes = Localize.Get("BattleSpecialBossRealtime_Confirm_Yes"),
                TextNo = Localize.Get("BattleSpecialBossRealtime_Confirm_No"),
                CallbackYes = SendContinueBattle,
                CallbackNo = () => SendLeaveBattle(() => MoveWhenEndBattle())
            });
        }
        else
        {
            uFrameKernel.Instance.Publish(new ClosePopupCommand
            {
                ContentType = typeof(PopupContinueBattleViewModel)
            });
        }
    }
    #endregion
}
