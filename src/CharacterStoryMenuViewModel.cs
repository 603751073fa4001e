/*
 * Character story menu view model that adds one public slot holding a disposable subscription.
 */
using System;
using uFrame.MVVM.ViewModels;
using UniRx;

public class CharacterStoryMenuViewModel : CharacterStoryMenuViewModelBase {
    public IDisposable ReloadDisposable;

    public CharacterStoryMenuViewModel(string id)
        : base(id)
    {
    }
}
