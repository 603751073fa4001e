/*
 * Adds a static default group selection shared by all instances, a reload subscription handle, a
 * bought-ruby flag and a refresh callback.
 */
using uFrame.MVVM.ViewModels;
using System;
using uFrame.MVVM;
using UnityEngine;


public class GachaViewModel : GachaViewModelBase
{
    public static GachaGroupSelect DefaultGroupSelect;
    public IDisposable ReloadDisposable;

    public bool IsUseBoughtRuby = false;

    public Action OnRefreshGachaview;

    public GachaViewModel(string id) : base(id)
    {
    }
}
