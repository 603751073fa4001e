/*
 * Adds open and initialized flags and three settable disposable handles to the base view model,
 * and passes the id to the base constructor.
 */
using System;

public class AdventureDungeonViewModel : AdventureDungeonViewModelBase
{
    public bool IsOpen { get; set; }

    public bool IsInited { get; set; }

    public IDisposable AutoUpdate { get; set; }

    public IDisposable LoadComponentsDisposable { get; set; }

    public IDisposable LoadDetailDisposable { get; set; }

    public AdventureDungeonViewModel(string id) : base(id)
    {
    }
}
