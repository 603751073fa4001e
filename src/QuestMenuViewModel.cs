/*
 * Concrete quest menu view model that adds nothing to its base class.
 */
using MainRemakeDASO;
using uFrame.MVVM.ViewModels;

/// <summary>
/// クエストメニュー
/// </summary>
public class QuestMenuViewModel : QuestMenuViewModelBase
{
    public QuestMenuViewModel(string id) : base(id)
    {
    }
}
