/*
 * Connects a CurrentTimeViewModel's LoadCurrentTime command to this controller: Initialize casts
 * the model and assigns the handler, and the handler passes the command's sender to the
 * overridable LoadCurrentTime, which does nothing here.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;

public class CurrentTimeControllerBase : uFrame.MVVM.Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeCurrentTime((CurrentTimeViewModel)viewModel);
    }
    public override ViewModel CreateEmpty()
    {
        return new CurrentTimeViewModel(string.Empty);
    }

    /// <summary>
    /// Initialize command handlers
    /// </summary>
    public virtual void InitializeCurrentTime(CurrentTimeViewModel viewModel)
    {
        viewModel.LoadCurrentTime.Action = LoadCurrentTimeHandler;
    }
    public virtual void LoadCurrentTime(CurrentTimeViewModel viewModel)
    {
    }
    public virtual void LoadCurrentTimeHandler(LoadCurrentTimeCommand command)
    {
        // The as cast passes null when the sender is not a CurrentTimeViewModel.
        LoadCurrentTime(command.Sender as CurrentTimeViewModel);
    }
}
