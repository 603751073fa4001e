/*
 * Adds nothing to the generated rewards popup view model base. The constructor only passes its id
 * on.
 */
using System;

using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using UniRx;

using UnityEngine;
using UnityEngine.UI;

using Enum = System.Enum;

public class PopupArenaRewardsViewModel : PopupArenaRewardsViewModelBase
{
    public PopupArenaRewardsViewModel(string id) : base(id)
    {
    }
}
