/*
 * Chapter story menu view model that adds public slots for two disposable subscriptions and a
 * close callback.
 */
using System;
using uFrame.MVVM.ViewModels;
using UniRx;

public class ChapterStoryMenuViewModel : ChapterStoryMenuViewModelBase {
    public IDisposable ReloadDisposable;
	public IDisposable StoryDoneDisposable;
    public Action onCloseAction;

    public ChapterStoryMenuViewModel(string id)
        : base(id)
    {
    }
}
