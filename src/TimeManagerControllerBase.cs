/*
 * Connects a TimeManagerViewModel's three commands to this controller: Initialize casts the model
 * and assigns each command's Action, and each handler passes the command's sender on to an
 * overridable method that is empty here.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;

public class TimeManagerControllerBase : uFrame.MVVM.Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws InvalidCastException if any other view model type is passed.
        InitializeTimeManager((TimeManagerViewModel)viewModel);
    }
    public override ViewModel CreateEmpty()
    {
        return new TimeManagerViewModel(string.Empty);
    }

    /// <summary>
    /// Initialize command handlers
    /// </summary>
    public virtual void InitializeTimeManager(TimeManagerViewModel viewModel)
    {
        // Assigning Action replaces any earlier handler for that command.
        viewModel.TestUseTimeServerOrDevice.Action = TestUseTimeServerOrDeviceHandler;
        viewModel.LoadDataTimeManager.Action = LoadDataTimeManagerHandler;
        viewModel.CloseTImeManager.Action = CloseTImeManagerHandler;
    }
    public virtual void TestUseTimeServerOrDevice(TimeManagerViewModel viewModel)
    {
    }
    public virtual void LoadDataTimeManager(TimeManagerViewModel viewModel)
    {
    }
    public virtual void CloseTImeManager(TimeManagerViewModel viewModel)
    {
    }
    public virtual void TestUseTimeServerOrDeviceHandler(TestUseTimeServerOrDeviceCommand command)
    {
        // Each handler uses an as cast, so the overridable method gets null when the sender is
        // another type.
        TestUseTimeServerOrDevice(command.Sender as TimeManagerViewModel);
    }
    public virtual void LoadDataTimeManagerHandler(LoadDataTimeManagerCommand command)
    {
        LoadDataTimeManager(command.Sender as TimeManagerViewModel);
    }
    public virtual void CloseTImeManagerHandler(CloseTImeManagerCommand command)
    {
        CloseTImeManager(command.Sender as TimeManagerViewModel);
    }
}
