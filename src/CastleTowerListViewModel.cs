/*
 * Concrete list view model that adds a public ReloadDisposable handle, which this class never
 * assigns or disposes.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

// ReSharper disable once CheckNamespace
public class CastleTowerListViewModel : CastleTowerListViewModelBase {
    
    public IDisposable ReloadDisposable;
    
    public CastleTowerListViewModel(string id) : 
            base(id) {
    }
}
