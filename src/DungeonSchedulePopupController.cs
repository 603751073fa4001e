/*
 * Builds the dungeon schedule popup: a strip of day buttons around today and, for the selected
 * day, lists of normal and event schedule rows taken from DungeonService. OnShow loads today's
 * rows, then creates a button for each day within six days either side that has any schedule, and
 * marks today's button as current. A day button's click calls back into LoadDay and
 * SetCurrentDayButton here, which moves the highlight. Close publishes a ClosePopupCommand.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using System.Collections.Generic;

public class DungeonSchedulePopupController : DungeonSchedulePopupControllerBase
{
    /// <summary>
    /// Day offsets from today, -6 to +6, thirteen in all. OnShow multiplies each by the
    /// milliseconds in a day.
    /// </summary>
    private int[] dayArray = new[] {-6, -5, -4, -3, -2, -1, 0, 1, 2, 3, 4, 5, 6};

    public override void InitializeDungeonSchedulePopup(DungeonSchedulePopupViewModel viewModel)
    {
        base.InitializeDungeonSchedulePopup(viewModel);
    }

    public override void OnShow(DungeonSchedulePopupViewModel viewModel)
    {
        base.OnShow(viewModel);

        long now = TimeHelper.CurrentTimeStamp();
        viewModel.ExecuteLoadDay(now);

        // day button
        viewModel.ListButton.Clear();
        foreach (int offset in dayArray)
        {
            // Example: offset -2 gives now minus two days of milliseconds, the same clock time two
            // days back.
            long value = now + offset * TimeHelper.MILISECOND_IN_DAY;
            List<DungeonScheduleRowInfo> schedules = Service<DungeonService>.Instance.GetDailySchedules(value);
            List<DungeonScheduleRowInfo> eventSchedules = Service<DungeonService>.Instance.GetEventSchedules(value);

            // A day with neither daily nor event schedules gets no button, so the strip can have
            // gaps and fewer than thirteen buttons.
            if (schedules.Count > 0 || eventSchedules.Count > 0)
            {
                DungeonScheduleDayButtonViewModel button = this.CreateViewModel<DungeonScheduleDayButtonViewModel>();
                button.DungeonSchedulePopup = viewModel;
                button.Time = value;
                viewModel.ListButton.Add(button);

                // set current day button
                if (offset == 0)
                {
                    // Today's button is marked current only if today has a schedule; otherwise no
                    // button is marked, though today's rows were still loaded above.
                    viewModel.ExecuteSetCurrentDayButton(button);
                }
            }
        }
    }

    public override void SetCurrentDayButton(DungeonSchedulePopupViewModel viewModel, DungeonScheduleDayButtonViewModel arg)
    {
        base.SetCurrentDayButton(viewModel, arg);
        // The previous button's flag is cleared so only one button shows as current. On the first
        // call there is none.
        if (viewModel.CurrentDayButton != null)
        {
            viewModel.CurrentDayButton.Current = false;
        }
        viewModel.CurrentDayButton = arg;
        arg.Current = true;
    }

    public override void Close(DungeonSchedulePopupViewModel viewModel)
    {
        base.Close(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand()
        {
            ContentType = typeof(DungeonSchedulePopupViewModel)
        });
    }

    public override void LoadDay(DungeonSchedulePopupViewModel viewModel, long time)
    {
        base.LoadDay(viewModel, time);

        // load normal schedule
        viewModel.ListNormal.Clear();
        // Both lists are cleared and rebuilt from the service for the given time, one row view
        // model per schedule entry. Empty results leave the lists empty.
        List<DungeonScheduleRowInfo> dailyInfos = Service<DungeonService>.Instance.GetDailySchedules(time);
        foreach (DungeonScheduleRowInfo rowInfo in dailyInfos)
        {
            DungeonScheduleRowViewModel row = this.CreateViewModel<DungeonScheduleRowViewModel>();
            row.RowInfo = rowInfo;
            viewModel.ListNormal.Add(row);
        }

        //LoadEvent
        viewModel.ListEvent.Clear();
        List<DungeonScheduleRowInfo> eventInfos = Service<DungeonService>.Instance.GetEventSchedules(time);
        foreach (DungeonScheduleRowInfo rowInfo in eventInfos)
        {
            DungeonScheduleRowViewModel row = this.CreateViewModel<DungeonScheduleRowViewModel>();
            row.RowInfo = rowInfo;
            viewModel.ListEvent.Add(row);
        }
    }
}
