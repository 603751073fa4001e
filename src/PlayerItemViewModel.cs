/*
 * Shows a disconnect countdown: SetDisconnect computes the seconds left and writes them,
 * formatted, to DisplayStatus at once and then every 500 ms through a UniRx interval whose
 * subscription is kept in CooldownDisconnect.
 */
using System;
using UniRx;
using UnityEngine;
using MyCollections = System.Collections;

public class PlayerItemViewModel : PlayerItemViewModelBase
{
    public PlayerItemViewModel()
    {
    }

    //------------------------PROPERTIES------------------------
    public System.IDisposable CooldownDisconnect { get; set; }

    //------------------------METHODS: ACTIONS------------------------
    public void SetDisconnect(long disconnectedTime, short waitingTime)
    {
        // An earlier countdown is disposed first so its interval stops writing DisplayStatus.
        RemoveCooldownDisconnect();
        System.Action callback = () =>
        {
            // Elapsed milliseconds are floored at 0, cut to whole seconds and taken from
            // waitingTime, with the result floored at 0: 12,500 ms elapsed and a wait of 30 gives
            // 18.
            var time = TimeManager.CurrentTimeStamp() - disconnectedTime;
            time = time < 0 ? 0 : time;
            time = time / 1000;
            time = waitingTime - time < 0 ? 0 : waitingTime - time;
            DisplayStatus = TimeHelper.ConvertFromSecondsToFormatMinuteSecond(time);
        };
        callback();
        CooldownDisconnect = UniRx.Observable.Interval(TimeSpan.FromMilliseconds(500))
            .Subscribe(_ =>
            {
                callback();
            });
    }

    //------------------------METHODS------------------------
    public void RemoveCooldownDisconnect()
    {
        if (CooldownDisconnect != null) CooldownDisconnect.Dispose();
    }
}
