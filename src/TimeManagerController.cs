/*
 * Handles the time manager commands: switching between server and device time, loading the current
 * arena session, and closing the popup. After a load, a one-second interval refreshes the
 * countdowns, and its subscription is kept in viewModel.Cooldown so that later loads or toggles
 * can dispose it.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class TimeManagerController : TimeManagerControllerBase
{
    public override void InitializeTimeManager(TimeManagerViewModel viewModel)
    {
        base.InitializeTimeManager(viewModel);
    }

    public override void TestUseTimeServerOrDevice(TimeManagerViewModel viewModel)
    {
        base.TestUseTimeServerOrDevice(viewModel);

        // Stops the running refresh before the time source changes.
        if (viewModel.Cooldown != null)
        {
            viewModel.Cooldown.Dispose();
        }

        // Flips the flag, sets the device-time switch to the opposite, and saves the choice as 1
        // for server or 0 for device.
        viewModel.TestUseTimeServer = !viewModel.TestUseTimeServer;
        TimeManager.UseDeviceTime = !viewModel.TestUseTimeServer;
        PlayerPrefs.SetInt("time_server_or_device", viewModel.TestUseTimeServer ? 1 : 0);


        // Reloads through the view model's signal so the countdowns use the new source.
        viewModel.ExecuteLoadDataTimeManager();
    }

    public override void LoadDataTimeManager(TimeManagerViewModel viewModel)
    {
        base.LoadDataTimeManager(viewModel);
        LoadData(viewModel);
    }

    public override void CloseTImeManager(TimeManagerViewModel viewModel)
    {
        base.CloseTImeManager(viewModel);
        // Asks for the popup showing TimeManagerViewModel to close.
        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof(TimeManagerViewModel)
        });
    }

    /// <summary>
    /// Sends one arena session request; a SessionId of 0 leaves every value as it was and starts no
    /// timer.
    /// </summary>
    private void LoadData(TimeManagerViewModel viewModel)
    {
        if (viewModel.Cooldown != null)
        {
            viewModel.Cooldown.Dispose();
        }
        var requestArenaCurrentSession = new ArenaCurrentSessionRequest();
        requestArenaCurrentSession.Request<ArenaCurrentSessionResponse>(current =>
        {
            if (current.SessionId != 0)
            {
                viewModel.CurrentArenaSession = new MasterArenaSession(current.SessionId, current.StartTime,current.EndTime);
                UpdateData(viewModel);


                // Disposes again because another load may have stored a subscription while this
                // request was pending.
                if (viewModel.Cooldown != null)
                {
                    viewModel.Cooldown.Dispose();
                }
                viewModel.Cooldown = Observable.Interval(TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
                {
                    UpdateData(viewModel);
                });
            }
        }, null);
    }

    private void UpdateData(TimeManagerViewModel viewModel)
    {
        // Seconds left in the day: at 18:00:00, 86400 − 64800000/1000 = 21600; the cast to long
        // truncates before the integer division.
        viewModel.CurrentTimeDaily = (24*60*60) - ((long) (TimeHelper.GetDateTime().TimeOfDay.TotalMilliseconds)/1000);
        viewModel.CurrentTime = TimeManager.CurrentTimeStamp();

        if (viewModel.CurrentArenaSession != null)
        {
            // Difference divided by 1000 with truncation, so 90500 gives 90; it goes negative
            // after EndTime while the status stays InProgress.
            viewModel.CurrentTimeArena = (viewModel.CurrentArenaSession.EndTime - TimeHelper.CurrentTimeStamp())/1000;
            viewModel.ArenaStatus = StatusTime.InProgress;
        }
    }
}
