/*
 * Controls the loading pop-up with a queue of OpenLoadingPopupCommand requests, created per view
 * model at initialization. ShowLoading shows the pop-up and applies a request's content when it is
 * hidden or its queue is empty. It then queues the request and restarts a timer of arg.Threshold
 * seconds, and when that timer fires with an empty queue the pop-up hides. HidePopupSystem removes
 * one request and either hides or shows the next request's content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UniRx;
public class LoadingPopupSystemController : LoadingPopupSystemControllerBase
{



    public LoadingPopupSystemController()
    {

    }
    public override void InitializeLoadingPopupSystem(LoadingPopupSystemViewModel viewModel)
    {
        base.InitializeLoadingPopupSystem(viewModel);
        viewModel.QueueCommand = new Queue<OpenLoadingPopupCommand>();
    }
    public override void ShowLoading(LoadingPopupSystemViewModel viewModel, OpenLoadingPopupCommand arg)
    {
        base.ShowLoading(viewModel, arg);

        // Example: visible with one request queued, a second call only queues, so the first
        // request's content stays on screen.
        if (!viewModel.Visible || viewModel.QueueCommand.Count < 1)
        {
            viewModel.Visible = true;
            ProcessCmd(viewModel, arg);
        }
        viewModel.QueueCommand.Enqueue(arg);
        // Only the latest timer survives, because disposing the old subscription cancels its
        // pending OnThreshold.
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

    void OnThreshold(LoadingPopupSystemViewModel viewModel)
    {
        // Clearing the handle marks that no timer is pending.
        viewModel.DisposableWaiting = null;
        if (viewModel.QueueCommand.Count < 1)
        {
            viewModel.Visible = false;
        }
    }

    void ProcessCmd(LoadingPopupSystemViewModel viewModel, OpenLoadingPopupCommand arg)
    {
        viewModel.Content = arg.Content;
    }

    public override void HidePopupSystem(PopupSystemViewModel viewModel)
    {
        LoadingPopupSystemViewModel viewModelCast = (LoadingPopupSystemViewModel)viewModel;

        if (viewModelCast.QueueCommand.Count > 0)
        {
            OpenLoadingPopupCommand cmd = viewModelCast.QueueCommand.Dequeue();
            // If that was the last request, hide. Otherwise show the content of the next request
            // in the queue.
            if (viewModelCast.QueueCommand.Count < 1)
            {
                viewModelCast.Visible = false;
            }
            else
            {
                ProcessCmd(viewModelCast, viewModelCast.QueueCommand.Peek());
            }
        }
        else {
            // A hide with nothing queued still hides the pop-up.
            viewModelCast.Visible = false;
        }


    }

}
