/*
 * Adds public grade icon, title and content fields to the generated claim-reward popup view model.
 * The constructor only passes its id to the base.
 */
using System;

using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using UniRx;

using UnityEngine;
using UnityEngine.UI;

using Enum = System.Enum;

public class PopupArenaClaimRewardViewModel : PopupArenaClaimRewardViewModelBase
{
    public long GradeIcon;
    public string Title;
    public string Content;

    public PopupArenaClaimRewardViewModel(string id) : base(id)
    {
    }
}
