/*
 * Character story list view model that adds public slots for a disposable subscription and a close
 * callback.
 */
using System;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CharacterStoryListViewModel : CharacterStoryListViewModelBase {
    public IDisposable ReloadDisposable;
    public Action onCloseAction;

    public CharacterStoryListViewModel(string id)
        : base(id)
    {
    }
}
