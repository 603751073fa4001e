/*
 * Character story view model that adds public slots for a disposable subscription and a view
 * callback.
 */
using System;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CharacterStoryViewModel : CharacterStoryViewModelBase {
    public IDisposable ReloadDisposable;
    public Action onViewStoryCharactor;

    public CharacterStoryViewModel(string id)
        : base(id)
    {
    }
}
