/*
 * Chapter view model that adds a public resume callback slot to its base.
 */
using System;
using uFrame.MVVM.ViewModels;
using UniRx;

public class ChapterViewModel : ChapterViewModelBase {
    public Action onResumeViewFromChapAction;

    public ChapterViewModel(string id)
        : base(id)
    {
    }
}
