/*
 * Prepares the text-input popup. Its default data is a random nickname. An open command overwrites
 * data, title and Enter before showing, and submitting publishes a close command.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;



public partial class InputPopupSystemController : InputPopupSystemControllerBase
{
    public override void InitializeInputPopupSystem(InputPopupSystemViewModel viewModel)
    {
        base.InitializeInputPopupSystem(viewModel);
    }

    public override void LoadDefaultData(InputPopupSystemViewModel viewModel)
    {
        base.LoadDefaultData(viewModel);
        // Integer Range excludes the upper bound, so with three nicknames the index is 0, 1 or 2.
        // With an empty array Range returns 0 and the read throws.
        int rand_idx = UnityEngine.Random.Range(0, GameDefine.RANDOM_NICKNAMES.Length);
        viewModel.Data = GameDefine.RANDOM_NICKNAMES[rand_idx];
    }

    public override void ShowInput(InputPopupSystemViewModel viewModel, OpenInputPopupCommand arg)
    {
        base.ShowInput(viewModel, arg);
        // Replaces whatever Data held, including a nickname picked by LoadDefaultData.
        viewModel.Data = arg.DefaultData;
        viewModel.Title = arg.Title;
        viewModel.Enter = arg.Enter;
        viewModel.ExecuteShowPopupSystem();
    }

    public override void SubmitInput(InputPopupSystemViewModel viewModel)
    {
        base.SubmitInput(viewModel);
        // The popup is closed through a published command after the base submit runs.
        uFrameKernel.Instance.Publish(new CloseInputPopupCommand());
    }
}
