/*
 * Keeps a view model's CurrentTime refreshed: loading sets it at once, then a one-second UniRx
 * interval keeps updating it until the stored Cooldown subscription is disposed.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.Kernel;

public class CurrentTimeController : CurrentTimeControllerBase
{
    public override void InitializeCurrentTime(CurrentTimeViewModel viewModel)
    {
        base.InitializeCurrentTime(viewModel);
    }
    public override void LoadCurrentTime(CurrentTimeViewModel viewModel)
    {
        base.LoadCurrentTime(viewModel);
        // Disposing the earlier timer keeps repeated loads from stacking timers.
        if (viewModel.Cooldown!=null)
        {
            viewModel.Cooldown.Dispose();
        }
        viewModel.CurrentTime = TimeHelper.CurrentTimeStamp();
        viewModel.Cooldown = Observable.Interval(TimeSpan.FromMilliseconds(1000))
              .Subscribe(_ =>
              {
                viewModel.CurrentTime = TimeHelper.CurrentTimeStamp();  
              });
    }
}
