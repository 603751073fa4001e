/*
 * Adds Ok and Cancel callbacks as public fields; the constructor only forwards the id.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class PopupContinueBattleViewModel : PopupContinueBattleViewModelBase
{
    public Action Ok;
    public Action Cancel;

    public PopupContinueBattleViewModel(string id) : base(id)
    {

    }
}
