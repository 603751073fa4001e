/*
 * Shows the current time on one text label and starts or stops the time loading as the view is
 * shown or hidden. CurrentTimeChanged passes the value through TimeHelper and writes the returned
 * string to CurrentTimeText.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;
using UnityEngine.EventSystems;

public class CurrentTimeView : CurrentTimeViewBase
{
    public Text CurrentTimeText;


    public override void CurrentTimeChanged(long arg1)
    {
        var info = TimeHelper.ConvertFromNowToFormatHourMinute(arg1);
        CurrentTimeText.text = info;
    }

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
    }

    /// <summary>
    /// Showing runs the load command on the view model; hiding disposes its Cooldown, and the
    /// null-conditional call does nothing when none is set.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        if (arg1)
        {
            CurrentTime.ExecuteLoadCurrentTime();
        }
        else
        {
            CurrentTime.Cooldown?.Dispose();
        }
    }
}
