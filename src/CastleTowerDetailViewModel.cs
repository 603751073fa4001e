/*
 * Extends the generated tower-detail view model with a field for holding a disposable subscription
 * handle.
 */
using System;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CastleTowerDetailViewModel : CastleTowerDetailViewModelBase {
    public IDisposable ReloadDisposable;

    public CastleTowerDetailViewModel(string id) : base(id) {
    }
}
