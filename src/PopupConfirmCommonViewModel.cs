/*
 * Concrete confirm-popup view model that adds public callback delegates and object arrays for
 * accept and cancel; nothing in this class fills or invokes them.
 */
using System;
using DG.Tweening;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using UnityEngine;

public class PopupConfirmCommonViewModel : PopupConfirmCommonViewModelBase
{
    public object[] AcceptParam;
    public object[] CancelParam;
    public Action<object[]> AcceptCallback;
    public Action<object[]> CancelCallback;
    public object[] ObjecPassParm;

    public PopupConfirmCommonViewModel(string id) : base(id)
    {
    }
}
