/*
 * Shared base for realtime battles. It resets the operation log and the continue-tick list, sets
 * which way each team faces, runs the load-done and reconnect sequence, and returns to the main
 * scene. Every network hook here is an empty virtual method that does nothing unless overridden:
 * sending start, skill picks, end, result, leave and reconnect messages, and receiving ticks,
 * load-done, finish, leave and disconnect events.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;

public class BattleRealtimeViewModel: BattleRealtimeViewModelBase
{
    protected IDisposable _disposableStartBattle;
    protected IDisposable _disposableGetTicks;
    protected IDisposable _disposableEndBattle;
    protected IDisposable _disposableReconnectCompleted;
    protected List<int> _ticksIsGetting = new List<int>();
    protected float _defaultPercent = 0.9f;
    public short SpeedLoad { get; set; }
    public List<int> ContinueTicks { get; set; }

    public override void InitBattle()
    {
        base.InitBattle();

        // Each new battle starts with an empty operation list, read from index 0.
        Operations = new List<Operation>();
        OperationIndex = 0;

        ContinueTicks = new List<int>();
        IsBattleRealtime = true;
        // The battle's notices (load done, ticks, leave, disconnect...) are heard from here on;
        // ClearRealtime stops hearing them when the battle goes back to the main scene.
        InitRealtime();
    }

    public virtual void InitRealtime()
    {

    }

    protected virtual void ClearRealtime()
    {

    }

    public void StartReconnect()
    {
    }

    protected virtual void PerformTick(object data = null)
    {

    }

    /// <summary>
    /// Clears the overclock and reconnect flags, re-enables the skill stack with
    /// ChangeStackSkillCommand true, and restores TimeScale to 1. It then either starts the battle
    /// or resumes it.
    /// </summary>
    public override void EndReconnect()
    {
        UnityEngine.Debug.Log("EndReconnect");

        IsOverclocking = false;
        IsReconnecting = false;
        Execute(new ChangeStackSkillCommand { Argument = true });
        BattleManager.Instance.TimeScale = 1f;
        Execute(new ReconnectDoneCommand());

        // At Tick 0 play has not advanced, so the start message is sent as on a normal load.
        // Otherwise the battle is paused and reconnect completion is reported.
        if (Tick == 0)
        {
            SendStartBattle();
        }
        else
        {
            PauseBattle();
            SendReconnectCompleted();
        }
    }

    public virtual void SendStartBattle()
    {

    }

    public virtual void SendPickSkill(sbyte heroIndex, sbyte skillIndex)
    {

    }

    public virtual void SendEndBattle()
    {

    }

    public virtual void SendBattleResult()
    {

    }

    public virtual void SendLeaveBattle(Action callback = null)
    {

    }

    protected virtual void SendGetTicks()
    {

    }

    public virtual void SendReconnect()
    {

    }

    public virtual void SendReconnectCompleted()
    {

    }

    protected virtual void AddTickMsg(object data)
    {

    }
    protected virtual void AddTicksMsg(object data)
    {

    }

    protected virtual void PerformTicks()
    {

    }

    protected virtual void ReceivePlayerLoadBattleDone(object data)
    {

    }

    protected virtual void ReceiveAllLoadBattleDone(object data)
    {

    }

    protected virtual void ReceiveTick(object data)
    {

    }

    protected virtual void ReceiveAllFinished(object data)
    {

    }

    protected virtual void ReceiveDisconnect(object data)
    {

    }

    protected virtual void ReceiveLeave(object data)
    {

    }

    protected virtual void ReceiveReconnectComplete(object data)
    {

    }

    /// <summary>
    /// Team 1 faces 1 and team 2 faces -1. Both paths execute LoadBattleDoneCommand. A normal load
    /// then sends the start message. A reconnect ends at once when LimitTickWhenReconnect is 0, and
    /// otherwise executes WaitingDoneCommand.
    /// </summary>
    public override void LoadBattle()
    {
        foreach (var hero in Heroes)
        {
            hero.Direction = 1;
        }

        foreach (var hero in HeroesEnemy)
        {
            hero.Direction = -1;
        }

        if (!IsLoadDataBattleDone)
        {
            IsLoadDataBattleDone = true;
        }

        if (!IsReconnecting)
        {
            Execute(new LoadBattleDoneCommand());
            SendStartBattle();
        }
        else
        {
            Execute(new LoadBattleDoneCommand());
            if (LimitTickWhenReconnect == 0)
            {
                EndReconnect();
            }
            else
            {
                Execute(new WaitingDoneCommand());
            }
        }
    }

    protected override void CheckForEachTick()
    {
    }

    public override void EndBattle()
    {

    }

    /// <summary>
    /// Realtime listening is cleared and the client is reset to Init before the battle layers are
    /// closed and unloaded.
    /// </summary>
    public override void BackToMainScene()
    {
        UnityEngine.Debug.Log("BackToMainScene");

        ClearRealtime();
        ResetToMainScene();
        uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
        uFrameKernel.Instance.Publish(new UnloadBattleLayerCommand());
    }

    /// <summary>
    /// The realtime client leaves the battle's state for the one outside any room.
    /// </summary>
    protected void ResetToMainScene()
    {
        Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Init);
    }

    /// <summary>
    /// Leaving happens only after the user confirms. QuitCommand and the lobby screen run inside
    /// the callback given to SendLeaveBattle, so they run only when that method invokes it.
    /// </summary>
    public void OpenPopupConfirmLeaveBattle()
    {
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
        {
            Title = Localize.Get("Battle_Leave_Confirm_Tittle"),
            Content = Localize.Get("Battle_Leave_Confirm_Content"),
            TextYes = Localize.Get("Battle_Leave_Confirm_Yes"),
            TextNo = Localize.Get("Battle_Leave_Confirm_No"),
            CallbackYes = () =>
            {
                SendLeaveBattle(() =>
                {
                    Execute(new QuitCommand());
                    uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(LobbyViewModel), Schedule = true });
                });
            }
        });
    }

    /// <summary>
    /// In realtime battles the menu button opens the leave-confirm popup instead of a menu.
    /// </summary>
    public override void OpenMenu(OpenMenuCommand command)
    {
        OpenPopupConfirmLeaveBattle();
    }
}
