/*
 * Controls the waiting pop-up with a queue of OpenWaitingPopupCommand requests, created per view
 * model at initialization. Each applied request sets the content, Transparent and Lock.
 * ShowWaiting queues requests and restarts a threshold timer. The pop-up stays visible until the
 * queue is empty and no timer is pending, and whichever of HidePopupSystem or OnThreshold finishes
 * last does the hide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
public class WaitingPopupSystemController : WaitingPopupSystemControllerBase
{



    public WaitingPopupSystemController()
    {

    }
    public override void InitializeWaitingPopupSystem(WaitingPopupSystemViewModel viewModel)
    {
        base.InitializeWaitingPopupSystem(viewModel);
        viewModel.QueueCommand = new Queue<OpenWaitingPopupCommand>();
    }
    public override void ShowWaiting(WaitingPopupSystemViewModel viewModel, OpenWaitingPopupCommand arg)
    {
        base.ShowWaiting(viewModel, arg);

        // Example: a hidden pop-up gets the first request's settings and shows at once. A second
        // request arriving while one is queued waits until the first is hidden.
        if (!viewModel.Visible || viewModel.QueueCommand.Count < 1)
        {
            viewModel.Visible = true;
            ProcessCmd(viewModel, arg);
        }
        viewModel.QueueCommand.Enqueue(arg);
        // Disposing the previous subscription cancels its pending OnThreshold, so only the newest
        // threshold counts.
        if (viewModel.DisposableWaiting != null)
        {
            viewModel.DisposableWaiting.Dispose();
        }
        viewModel.DisposableWaiting = Observable.Timer(TimeSpan.FromSeconds(arg.Threshold))
                              .Subscribe(_ =>
                              {
                                  OnThreshold(viewModel);
                              });
    }

    void OnThreshold(WaitingPopupSystemViewModel viewModel)
    {
        // Clearing the handle lets a later HidePopupSystem hide the pop-up once the queue is
        // empty.
        viewModel.DisposableWaiting = null;
        if (viewModel.QueueCommand.Count < 1)
        {
            viewModel.Visible = false;
        }
    }

    void ProcessCmd(WaitingPopupSystemViewModel viewModel, OpenWaitingPopupCommand arg)
    {
        viewModel.Content = arg.Content;
        viewModel.Transparent = arg.Transparent;
        viewModel.Lock = arg.Lock;
    }

    /// <summary>
    /// Each hide takes one request off the queue and applies the next one's settings. It stays visible
    /// while requests remain queued or a threshold timer is still pending.
    /// </summary>
    public override void HidePopupSystem(PopupSystemViewModel viewModel)
    {
        WaitingPopupSystemViewModel viewModelCast = (WaitingPopupSystemViewModel)viewModel;

        if (viewModelCast.QueueCommand.Count > 0)
        {
            viewModelCast.QueueCommand.Dequeue();
            if (viewModelCast.QueueCommand.Count > 0)
            {
                ProcessCmd(viewModelCast, viewModelCast.QueueCommand.Peek());
            }
        }
        // Example: threshold 2 s and the request hidden after 1 s leaves the queue empty but the
        // timer pending, so the pop-up stays until OnThreshold hides it at 2 s.
        if (viewModelCast.DisposableWaiting == null && viewModelCast.QueueCommand.Count < 1)
        {
            viewModelCast.Visible = false;
        }
    }

}
