/*
 * Takes an open-alert command, copies its Content onto the alert view model and then fires the
 * inherited show-popup command, so the text is set before the popup appears.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;


public partial class AlertPopupSystemController : AlertPopupSystemControllerBase
{
    public override void InitializeAlertPopupSystem(AlertPopupSystemViewModel viewModel)
    {
        base.InitializeAlertPopupSystem(viewModel);
    }

    public override void ShowAlert(AlertPopupSystemViewModel viewModel, OpenAlertPopupCommand arg)
    {
        base.ShowAlert(viewModel, arg);
        viewModel.Content = arg.Content;
        viewModel.ExecuteShowPopupSystem();
    }
}
