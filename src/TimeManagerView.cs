/*
 * Renders the time manager's countdowns, statuses and server-or-device setting onto UI texts and
 * fill images. The handlers run when TimeManagerViewBase's bindings report changes, and several of
 * them are empty and do nothing. AfterBind marks the view model as initialized, restores the
 * server-or-device choice from PlayerPrefs and issues the load command. Later visibility changes
 * reload the data or dispose the Cooldown, but only once that flag is set.
 */
using uFrame.MVVM;

public class TimeManagerView : TimeManagerViewBase
{
    public UnityEngine.UI.Text CurrentTimeText;
    public UnityEngine.UI.Text CurrentTimeDailyText;
    public UnityEngine.UI.Text CurrentTimeArenaText;
    public UnityEngine.UI.Text TestUseTimeServerText;
    public UnityEngine.UI.Image CoolDownTimeDailyImage;
    public UnityEngine.UI.Image CoolDownTimeArenaImage;
    public UnityEngine.UI.Text ArenaStateText;

    public override void ArenaStatusChanged(StatusTime arg1)
    {
        ArenaStateText.text = arg1.ToString();
    }

    public override void CastleRushStatusChanged(StatusTime arg1)
    {
    }

    public override void CurrentTimeChanged(long arg1)
    {
        var info = TimeHelper.ConvertFromNowToFormatHourMinuteSecond(arg1);
        CurrentTimeText.text = info;
    }

    /// <summary>
    /// Picks the fill span from session state. During a session it is the session length. With no
    /// upcoming session the bar is full and shows zero. Otherwise it is the gap between the
    /// previous and next session starts. arg1 is multiplied by 1000 before dividing, so arg1 of
    /// 1,800 over a span of 3,600,000 fills 0.5.
    /// </summary>
    public override void CurrentTimeArenaChanged(long arg1)
    {
        if (TimeManager.CurrentArenaSession != null)
        {
            CoolDownTimeArenaImage.fillAmount =
                (float) ((arg1*1000d)/(TimeManager.CurrentArenaSession.EndTime - TimeManager.CurrentArenaSession.StartTime));
            var info = TimeHelper.ConvertFromSecondsToFormatTime(arg1, "D", "H", "M", "S");
            CurrentTimeArenaText.text = info;
        }
        else if (TimeManager.NextArenaSession == null)
        {
            CoolDownTimeArenaImage.fillAmount = 1;
            var info = TimeHelper.ConvertFromSecondsToFormatTime(0, "D", "H", "M", "S");
            CurrentTimeArenaText.text = info;
        }
        else
        {
            CoolDownTimeArenaImage.fillAmount = (float) ((arg1*1000d)/(TimeManager.NextArenaSession.StartTime - TimeManager.PreviousArenaSession.StartTime));
            var info = TimeHelper.ConvertFromSecondsToFormatTime(arg1, "D", "H", "M", "S");
            CurrentTimeArenaText.text = info;
        }
    }

    public override void CurrentTimeCastleRushChanged(long arg1)
    {
    }

    /// <summary>
    /// Fills the image by the share of an 86,400-second day that arg1 stands for, so 43,200 gives
    /// 0.5. The text shows the same seconds as a D/H/M/S string from TimeHelper.
    /// </summary>
    public override void CurrentTimeDailyChanged(long arg1)
    {
        CoolDownTimeDailyImage.fillAmount = (float) (arg1*1d/ (3600*24));
        var info = TimeHelper.ConvertFromSecondsToFormatTime(arg1, "D", "H", "M", "S");
        CurrentTimeDailyText.text = info;
    }

    public override void CurrentTimeGuildWarChanged(long arg1)
    {
    }

    public override void CurrentTimeSpecialHeroSummonChanged(long arg1)
    {
    }

    public override void DailyDungeonStatusChanged(StatusTime arg1)
    {
    }

    public override void GuildWarStatusChanged(StatusTime arg1)
    {
    }

    public override void SpecialHeroSummonStatusChanged(StatusTime arg1)
    {
    }

    public override void TestUseTimeServerChanged(bool arg1)
    {
        TestUseTimeServerText.text = arg1 ? "Use Device" : "Use Server";
    }

    public override void TestUseTimeServerOrDeviceExecuted(TestUseTimeServerOrDeviceCommand command)
    {
    }

    /// <summary>
    /// A missing time_server_or_device key defaults to 1, so TestUseTimeServer starts true.
    /// IsInited is set before the load, so VisibleChanged acts from here on.
    /// </summary>
    public override void AfterBind()
    {
        base.AfterBind();
        TimeManager.IsInited = true;
        TimeManager.TestUseTimeServer = UnityEngine.PlayerPrefs.GetInt("time_server_or_device", 1) == 1 ? true : false;
        TimeManager.ExecuteLoadDataTimeManager();
    }

    /// <summary>
    /// Does nothing until AfterBind has set IsInited. After that, showing reloads the data and
    /// hiding disposes the Cooldown if there is one.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        if (TimeManager.IsInited)
        {
            if (arg1)
            {
                TimeManager.ExecuteLoadDataTimeManager();
            }
            else
            {
                TimeManager.Cooldown?.Dispose();
            }
        }
    }
}
