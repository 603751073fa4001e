/*
 * Controls the retry pop-up with a queue of OpenRetryPopupCommand requests, created at
 * initialization. ShowRetry stores the status code, queues the request and calls
 * ProcessQueueRetry. That method copies the newest queued request's title, content, alignment and
 * button text into the view model and shows the pop-up. Hiding drains the queue, running each
 * request's Action in arrival order, and then ProcessQueueRetry finds the queue empty and hides
 * the pop-up. A retry click publishes CloseRetryPopupCommand on the kernel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;

public class RetryPopupSystemController : RetryPopupSystemControllerBase
{
    public RetryPopupSystemController()
    {

    }
    public override void InitializeRetryPopupSystem(RetryPopupSystemViewModel viewModel)
    {
        base.InitializeRetryPopupSystem(viewModel);
        viewModel.QueueCommand = new Queue<OpenRetryPopupCommand>();
    }
    public override void ClickRetry(RetryPopupSystemViewModel viewModel)
    {
        base.ClickRetry(viewModel);
        uFrameKernel.Instance.Publish(new CloseRetryPopupCommand());
    }
    public override void ShowRetry(RetryPopupSystemViewModel viewModel, OpenRetryPopupCommand arg)
    {
        base.ShowRetry(viewModel, arg);

        viewModel.StatusCode = arg.StatusCode;
        viewModel.QueueCommand.Enqueue(arg);
        ProcessQueueRetry(viewModel);
    }
    public override void ShowPopupSystem(PopupSystemViewModel viewModel)
    {
        base.ShowPopupSystem(viewModel);
        // The layer manager view's Instance can be null, so the web view is closed only when one
        // exists.
        if(LayerManagerView.Instance!=null)
        {
            LayerManagerView.Instance.CloseWebView();
        }
    }
    public override void HidePopupSystem(PopupSystemViewModel viewModel)
    {
        base.HidePopupSystem(viewModel);
        RetryPopupSystemViewModel viewModelCast = (RetryPopupSystemViewModel)viewModel;
        // The loop runs until the queue is empty, so a request queued by one of these actions is
        // drained and run here too.
        while(viewModelCast.QueueCommand.Count>0)
        {
            OpenRetryPopupCommand cmd = viewModelCast.QueueCommand.Dequeue();
            if(cmd.Action!=null)
            {
                cmd.Action();
            }
        }
        ProcessQueueRetry(viewModelCast);
    }

    private void ProcessQueueRetry(RetryPopupSystemViewModel viewModel)
    {
        if (viewModel.QueueCommand.Count > 0)
        {
            // LastOrDefault returns the newest entry, so the most recent request decides what is
            // shown; the null check covers a request queued as null.
            OpenRetryPopupCommand lastCmd = viewModel.QueueCommand.LastOrDefault();
            if (lastCmd == null)
                return;
            viewModel.Title = lastCmd.Title;
            // Empty or null content keeps whatever content the view model already holds.
            if (!string.IsNullOrEmpty(lastCmd.Content))
            {
                viewModel.Content = lastCmd.Content;
            }
            viewModel.TextAlign = lastCmd.TextAlign;

            if (!string.IsNullOrEmpty(lastCmd.ButtonName))
            {
                viewModel.TextYes = lastCmd.ButtonName;
            }
            else
            {
                // Without a button name, the yes text falls back to the localized TEXT_OK entry.
                viewModel.TextYes = Localize.Get("TEXT_OK");
            }

            viewModel.ExecuteShowPopupSystem();
        }
        else
        {
            // An empty queue hides the pop-up without showing it again.
            viewModel.Visible = false;
        }
    }






}
