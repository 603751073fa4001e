using System;
using UniRx;

/// <summary>
/// Helpers of the realtime clients: message ids, timers and main-thread work, the switch to another
/// server, and the popup that takes the game back to the title when the session ends.
/// </summary>
public static class RealtimeHelper
{
    private static readonly object _lock = new object();
    private static int _lastMsgId;

    /// <summary>
    /// Set while the popup that resets the game is showing; SystemUtil.Reset clears it.
    /// </summary>
    public static bool AlreadyShowResetPopup { get; set; }

    /// <summary>
    /// A positive id is kept (a request sent again keeps its id); otherwise a new positive id is
    /// given, since replies with an id of 0 or less are not matched.
    /// </summary>
    public static int GenMsgId(int id)
    {
        if (id > 0)
            return id;
        lock (_lock)
        {
            _lastMsgId = _lastMsgId == int.MaxValue ? 1 : _lastMsgId + 1;
            return _lastMsgId;
        }
    }

    /// <summary>
    /// Runs on real time, so the socket's timers go on while the game is slowed or paused.
    /// </summary>
    public static Runner Delay(float time, Action action)
    {
        return Runner.Delay(time, true, action);
    }

    public static void RunOnMainThread(Action action)
    {
        MainThreadDispatcher.Send(action);
    }

    /// <summary>
    /// Fetches the server setting again and connects the client to the address it now gives.
    /// </summary>
    public static void SwitchServer(RealtimeClient client)
    {
        Service<MaintenanceService>.Instance.GetSetting(() =>
        {
            var setting = MasterSettingService.ServerSetting;
            if (setting == null)
                return;
            var connect = client.GetParent() is BattleRealtimeClient ? setting.BattleSettingConnect : setting.ApiSettingConnect;
            if (connect != null)
                client.InitSettingAndConnect(connect);
        });
    }

    public static void ResetByTokenTimeout()
    {
        ShowResetPopup(Localize.Get("SOCKET_TOKEN_TIME_OUT"));
    }

    public static void ResetByKickByDevice()
    {
        ShowResetPopup(Localize.Get("SOCKET_KICK_BY_ANOTHER"));
    }

    private static void ShowResetPopup(string message)
    {
        if (AlreadyShowResetPopup)
            return;
        AlreadyShowResetPopup = true;
        RequestHelper.ShowMessage(message, SystemUtil.Reset);
    }
}
