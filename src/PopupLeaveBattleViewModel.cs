/*
 * Adds an Ok callback field; the constructor only forwards the id to the base.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class PopupLeaveBattleViewModel : PopupLeaveBattleViewModelBase
{
    public Action Ok;

    public PopupLeaveBattleViewModel(string id) : base(id) { }
}
