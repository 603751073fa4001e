using UnityEngine;

public class RealtimeManager : AutoCreateInstance<RealtimeManager> {
  Runner _runnerChat;

  public void Init(){
  }

  /// <summary>
  /// Resume work runs only when maintenance is None and no reset popup is showing. The time resync
  /// is also skipped while a retry popup is open.
  /// </summary>
  public void OnApplicationPause(bool pause)
  {
    if (pause)
        OnMinimize();
    else if (Service<MaintenanceService>.Instance.State == MaintenanceService.MaintenanceServiceState.None && !RealtimeHelper.AlreadyShowResetPopup)
    {
      OnResume();
        if (Singleton<TimeManager>.Instance != null && !BaseRequest.IsShowingRetryPopup)
      Singleton<TimeManager>.Instance.UpdateTime(null);
    }
  }

  /// <summary>
  /// Quitting goes through the same path as minimizing.
  /// </summary>
  public void OnApplicationQuit()
  {
    OnMinimize();
  }
  
  void OnMinimize()
  {
    if(MasterSettingService.ServerSetting != null)
    {
      Service<ApiRealtimeClient>.Instance.OnMinimize();
      Service<ChatRealtimeClient>.Instance.OnMinimize();
    }

    if (_runnerChat != null)
      _runnerChat.Stop();
  }

    void OnResume()
    {
      if(MasterSettingService.ServerSetting != null)
      {
          Service<ApiRealtimeClient>.Instance.OnResume();
          // Chat resumes 30 frames later. The handle is kept so that a pause within that window
          // stops the pending resume.
          _runnerChat = Runner.DelayFrame(30, () => Service<ChatRealtimeClient>.Instance.OnResume());
      }
    }
}
