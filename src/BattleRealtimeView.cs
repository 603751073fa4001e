/*
 * Runs a real-time multiplayer battle. Update steps the simulation in fixed ticks, and the command
 * handlers update each player's status item and the waiting popup as players load, disconnect,
 * reconnect or leave. Each handler matches entries in command.Argument to BattleRealtime.Players
 * by user id. ReceiveReconnect and LeaveBattle resume the battle only if no matched player blocks
 * it, and if nothing matches they resume as well. While a reconnect is under way, Update runs
 * ticks to catch up until LimitTickWhenReconnect is reached, then shows the waiting popup and ends
 * the reconnect. Player item views are created from PlayerItemPrefab under TeamHolder.
 */
using UnityEngine;
using Core.MVVM;
using UnityEngine.UI;
using uFrame.IOC;
using com.lanbeto.aya2.flatbuffers.common;
using PState = Logic.STATE;

public class BattleRealtimeView : BattleRealtimeViewBase
{
    /// <summary>
    /// Prefab that PlayersCreateView instantiates for each player view model.
    /// </summary>
    public GameObject PlayerItemPrefab;

    /// <summary>
    /// Popup shown while the battle waits on other players. It is shown by disconnect, load-done
    /// and the reconnect tick limit, and hidden by waiting-done and by a resume.
    /// </summary>
    public GameObject PopupShowWaiting;

    /// <summary>
    /// Parent object for the instantiated player items.
    /// </summary>
    public GameObject TeamHolder;

    public override void Bind()
    {
        base.Bind();
    }

    /// <summary>
    /// Update is overridden so that ticks are stepped here with Time.deltaTime, at the interval
    /// held by Battle.TickInterval.
    /// </summary>
    public override void Update()
    {
        if (BattleManager.Instance.battle == null)
        {
            return;
        }
        // A finished battle is still updated, so the end's callbacks (back to the lobby) run.
        if (!BattleManager.Instance.battleViewModel.IsRunning && !Battle.IsFinishBattle && !BattleRealtime.IsReconnecting)
        {
            return;
        }
        // Outside a reconnect, ticks run only in the Loading, win and lose states. Every other
        // state returns here unless a reconnect is under way.
        if (Battle.BattleState != BattleState.Loading && Battle.BattleState != BattleState.BattleIsWin && Battle.BattleState != BattleState.BattleIsLose && !BattleRealtime.IsReconnecting)
        {
            return;
        }

        // Fixed-step accumulator: the frame time is subtracted, then one Battle.Update runs for
        // each TickInterval owed. Example: TickInterval 0.1, CurrentTick 0.05 and a 0.27 s frame
        // give -0.22. Three updates run and CurrentTick ends at 0.08.
        this.Battle.CurrentTick -= Time.deltaTime;
        while (this.Battle.CurrentTick <= 0)
        {
            this.Battle.CurrentTick += this.Battle.TickInterval;
            this.Battle.Update();
            // While catching up after a reconnect, and not overclocking, ticking stops at the
            // limit.
            if (Battle.BattleState != BattleState.Loading && BattleRealtime.IsReconnecting && !BattleRealtime.IsOverclocking)
            {
                if (Battle.Tick >= BattleRealtime.LimitTickWhenReconnect)
                {
                    Debug.Log(Battle.Tick + ";" + BattleRealtime.LimitTickWhenReconnect);
                    // Reset to a full interval so the ticks still owed do not run on the next
                    // frame, and the break below leaves this loop at once.
                    this.Battle.CurrentTick = this.Battle.TickInterval;
                    PopupShowWaiting.SetActive(true);
                    BattleRealtime.EndReconnect();
                    break;
                }
            }
        }
    }

    public override void ReconnectDoneExecuted(ReconnectDoneCommand command)
    {
        base.ReconnectDoneExecuted(command);
        
        Battle.LoadingForBattle.Visible = false;
    }

    /// <summary>
    /// Sets each matched player's status after a reconnect message, and resumes the battle only if
    /// no matched player blocks it.
    /// </summary>
    public override void ReceiveReconnectExecuted(ReceiveReconnectCommand command)
    {
        base.ReceiveReconnectExecuted(command);
        // Starts as true, so if no entry matches any player item the battle resumes and the popup
        // hides.
        bool resume = true;
        foreach (PlayerItemViewModel player in BattleRealtime.Players)
        {
            for (int i = 0; i < command.Argument.Count; i++)
            {
                PlayerRealtime playerRealtime = command.Argument[i];
                if (player.UserId == playerRealtime.SlotPlayer.Player.Value.UserId)
                {
                    // While loading, any matched player blocks the resume. A player in
                    // WAITING_FOR_ACTION is marked as loaded and its disconnect countdown is
                    // removed.
                    if (Battle.BattleState == BattleState.Loading)
                    {
                        resume = false;
                        if (playerRealtime.SlotPlayer.State == (sbyte)PState.WAITING_FOR_ACTION)
                        {
                            player.DisplayStatus = Localize.Get("LOAD_DONE");
                            player.RemoveCooldownDisconnect();
                        }
                    }
                    else
                    {
                        // Leaving or quitting players are hidden and do not block the resume.
                        if (playerRealtime.SlotPlayer.State == (sbyte)PState.LEAVING || 
                            playerRealtime.SlotPlayer.State == (sbyte)PState.QUITING_BATTLE)
                        {
                            player.Visible = false;
                        }
                        else if (playerRealtime.SlotPlayer.State == (sbyte)PState.DISCONNECTED)
                        {
                            resume = false;
                            player.Visible = true;
                            // A DisconnectedTime of 0 shows fixed text. Any other value is passed
                            // to SetDisconnect together with the waiting time.
                            if (playerRealtime.SlotPlayer.DisconnectedTime == 0)
                            {
                                player.DisplayStatus = "Disconnected";
                            }
                            else
                            {
                                player.SetDisconnect(playerRealtime.SlotPlayer.DisconnectedTime, playerRealtime.SlotPlayer.WaitingTime);
                            }
                            Debug.Log("Disconnected");
                        }
                        else if (playerRealtime.SlotPlayer.State == (sbyte)PState.RECONNECTING)
                        {
                            resume = false;
                            player.Visible = true;
                            if (playerRealtime.SlotPlayer.DisconnectedTime == 0)
                            {
                                player.DisplayStatus = "Disconnected";
                            }
                            else
                            {
                                player.SetDisconnect(playerRealtime.SlotPlayer.DisconnectedTime, playerRealtime.SlotPlayer.WaitingTime);
                            }
                            Debug.Log("RECONNECTING");
                        }
                        else
                        {
                            // Any other state also blocks the resume.
                            resume = false;
                            Debug.Log("WTF: " + playerRealtime.SlotPlayer.Player.Value.Name + ";;;" + playerRealtime.SlotPlayer.State);

                        }
                    }
                    // Only the first entry matching a player is handled, so a later duplicate user
                    // id in the list is ignored.
                    break;
                }
            }    
        }
        if (resume)
        {
            Debug.Log("ResumeBattle");
            Battle.ResumeBattle();
            PopupShowWaiting.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the waiting popup and a disconnect status for each matched player in DISCONNECTED.
    /// Players in other states are left unchanged.
    /// </summary>
    public override void ShowDisconnectExecuted(ShowDisconnectCommand command)
    {
        base.ShowDisconnectExecuted(command);
        PopupShowWaiting.SetActive(true);
        Debug.Log(Battle.Tick);
        foreach (PlayerItemViewModel player in BattleRealtime.Players)
        {
            for (int i = 0; i < command.Argument.Count; i++)
            {
                PlayerRealtime playerRealtime = command.Argument[i];
                if (player.UserId == playerRealtime.SlotPlayer.Player.Value.UserId)
                {
                    if (playerRealtime.SlotPlayer.State == (sbyte)PState.DISCONNECTED)
                    {
                        player.Visible = true;
                        if (playerRealtime.SlotPlayer.DisconnectedTime == 0)
                        {
                            player.DisplayStatus = "Disconnected";
                        }
                        else
                        {
                            player.SetDisconnect(playerRealtime.SlotPlayer.DisconnectedTime, playerRealtime.SlotPlayer.WaitingTime);
                        }
                    }
                    break;
                }
            }
        }

        // While loading the battle is not paused; afterwards it is paused with the flag set to
        // true.
        if (Battle.BattleState != BattleState.Loading)
        {
            this.Battle.PauseBattle(true);
        }
        
    }

    public override void WaitingDoneExecuted(WaitingDoneCommand command)
    {
        base.WaitingDoneExecuted(command);
        // Every player item is hidden, whatever its state.
        foreach (PlayerItemViewModel player in BattleRealtime.Players)
        {
            player.Visible = false;
        }
        PopupShowWaiting.SetActive(false);
    }

    /// <summary>
    /// There is no break here, so every matching entry is applied, and a player with duplicate
    /// entries is updated once for each.
    /// </summary>
    public override void PlayerLoadBattleDoneExecuted(PlayerLoadBattleDoneCommand command)
    {
        base.PlayerLoadBattleDoneExecuted(command);
        foreach (PlayerItemViewModel player in BattleRealtime.Players)
        {
            for (int i = 0; i < command.Argument.Count; i++)
            {
                PlayerRealtime playerRealtime = command.Argument[i];
                if (player.UserId == playerRealtime.SlotPlayer.Player.Value.UserId)
                {
                    if (playerRealtime.SlotPlayer.State == (sbyte)PState.WAITING_FOR_ACTION)
                    {
                        player.DisplayStatus = Localize.Get("LOAD_DONE");
                        player.RemoveCooldownDisconnect();
                    }
                }
            }
        }
        // The popup stays shown after each load-done; WaitingDone hides it.
        PopupShowWaiting.SetActive(true);
    }

    /// <summary>
    /// Works like ReceiveReconnectExecuted, except that during loading a quitting player shows the
    /// leave status and loses its countdown. A loaded player keeps its countdown.
    /// </summary>
    public override void LeaveBattleExecuted(LeaveBattleCommand command)
    {
        base.LeaveBattleExecuted(command);
        bool resume = true;

        foreach (PlayerItemViewModel player in BattleRealtime.Players)
        {
            for (int i = 0; i < command.Argument.Count; i++)
            {
                PlayerRealtime playerRealtime = command.Argument[i];
                if (player.UserId == playerRealtime.SlotPlayer.Player.Value.UserId)
                {
                    if (Battle.BattleState == BattleState.Loading)
                    {
                        resume = false;
                        if (playerRealtime.SlotPlayer.State == (sbyte)PState.WAITING_FOR_ACTION)
                        {
                            player.DisplayStatus = Localize.Get("LOAD_DONE");
                        }
                        if (playerRealtime.SlotPlayer.State == (sbyte)PState.QUITING_BATTLE)
                        {
                            player.DisplayStatus = Localize.Get("LEAVE");
                            player.RemoveCooldownDisconnect();
                        }
                    }
                    else
                    {
                        if (playerRealtime.SlotPlayer.State == (sbyte)PState.LEAVING ||
                            playerRealtime.SlotPlayer.State == (sbyte)PState.QUITING_BATTLE)
                        {
                            player.Visible = false;
                        }
                        else if (playerRealtime.SlotPlayer.State == (sbyte)PState.DISCONNECTED)
                        {
                            resume = false;
                            player.Visible = true;
                            if (playerRealtime.SlotPlayer.DisconnectedTime == 0)
                            {
                                player.DisplayStatus = "Disconnected";
                            }
                            else
                            {
                                player.SetDisconnect(playerRealtime.SlotPlayer.DisconnectedTime, playerRealtime.SlotPlayer.WaitingTime);
                            }
                            Debug.Log("Disconnected");
                        }
                        else if (playerRealtime.SlotPlayer.State == (sbyte)PState.RECONNECTING)
                        {
                            resume = false;
                            player.Visible = true;
                            if (playerRealtime.SlotPlayer.DisconnectedTime == 0)
                            {
                                player.DisplayStatus = "Disconnected";
                            }
                            else
                            {
                                player.SetDisconnect(playerRealtime.SlotPlayer.DisconnectedTime, playerRealtime.SlotPlayer.WaitingTime);
                            }
                            Debug.Log("RECONNECTING");
                        }
                        else
                        {
                            resume = false;
                            Debug.Log("WTF");

                        }
                    }
                    break;
                }
            }
        }
        if (resume)
        {
            Debug.Log("ResumeBattle");
            Battle.ResumeBattle();
            PopupShowWaiting.SetActive(false);
        }
    }

    public override ViewBase PlayersCreateView(ViewModel viewModel)
    {
        // Creates each player's item view from the prefab under TeamHolder.
        return InstantiateView(viewModel, PlayerItemPrefab, TeamHolder);
    }

    /// <summary>
    /// Left empty, so adding a player view does nothing more here.
    /// </summary>
    public override void PlayersAdded(ViewBase view)
    {
    }

    public override void PlayersRemoved(ViewBase view)
    {
    }
}
