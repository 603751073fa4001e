/*
 * Base view for real-time battles. On Bind it first runs the inherited time binding, then
 * subscribes six command hooks (reconnect done, waiting done, leave battle, receive reconnect,
 * player load done, show disconnect) and the view model's Players collection. Every hook, and the
 * collection's create, add and remove callbacks, is virtual and empty here, so a subclass supplies
 * all real behaviour by overriding them.
 */
using UnityEngine;

/// <summary>
/// <para>
/// Battle Real time scene
/// </para>
/// </summary>
public class BattleRealtimeViewBase : BattleNotLimitTimeView
{
    /// <summary>
    /// List handed to BindCollection alongside the create, add and remove callbacks as the holder
    /// for views made from the Players collection.
    /// </summary>
    protected System.Collections.Generic.List<Core.MVVM.ViewBase> _players = new System.Collections.Generic.List<Core.MVVM.ViewBase>();
    public BattleRealtimeViewBase()
    {
    }
    public BattleRealtimeViewModel BattleRealtime
    {
        get
        {
            return ((BattleRealtimeViewModel)(_viewModel));
        }
    }

    public override void Bind()
    {
        base.Bind();
        this.BindCommandExecuted(this.BattleRealtime.ReconnectDoneCommand, this.ReconnectDoneExecuted);
        this.BindCommandExecuted(this.BattleRealtime.WaitingDoneCommand, this.WaitingDoneExecuted);
        this.BindCommandExecuted(this.BattleRealtime.LeaveBattleCommand, this.LeaveBattleExecuted);
        this.BindCommandExecuted(this.BattleRealtime.ReceiveReconnectCommand, this.ReceiveReconnectExecuted);
        this.BindCommandExecuted(this.BattleRealtime.PlayerLoadBattleDoneCommand, this.PlayerLoadBattleDoneExecuted);
	    this.BindCommandExecuted(this.BattleRealtime.ShowDisconnectCommand, this.ShowDisconnectExecuted);
        // Players drives PlayersCreateView for each player view model, with PlayersAdded and
        // PlayersRemoved called as entries come and go.
        this.BindCollection(this.BattleRealtime.Players, PlayersCreateView, _players, PlayersAdded, PlayersRemoved);
    }

    public virtual void ReconnectDoneExecuted(ReconnectDoneCommand command)
    {
    }

    public virtual void WaitingDoneExecuted(WaitingDoneCommand command)
    {
    }

    /// <summary>
    /// The default factory returns null, so a subclass must override it to produce an actual view
    /// for each player view model.
    /// </summary>
    public virtual Core.MVVM.ViewBase PlayersCreateView(Core.MVVM.ViewModel viewModel)
    {
        return null;
    }

    public virtual void PlayersAdded(Core.MVVM.ViewBase view)
    {
    }

    public virtual void PlayersRemoved(Core.MVVM.ViewBase view)
    {
    }

    public virtual void LeaveBattleExecuted(LeaveBattleCommand command)
    {
    }

    public virtual void ReceiveReconnectExecuted(ReceiveReconnectCommand command)
    {
    }

    public virtual void PlayerLoadBattleDoneExecuted(PlayerLoadBattleDoneCommand command)
    {
    }
    public virtual void ShowDisconnectExecuted(ShowDisconnectCommand command)
    {
    }
}
