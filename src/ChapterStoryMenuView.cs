using uFrame.MVVM.Views;

/// <summary>
/// The chapter story menu popup: its documentary comes once the popup shows, and its parts are
/// loaded then.
/// </summary>
public class ChapterStoryMenuView : ChapterStoryMenuViewBase
{
#region Event Handlers
    public override void DocumentaryChanged(MasterDocumentary arg1)
    {
        base.DocumentaryChanged(arg1);
        if (arg1 != null)
        {
            ExecuteLoadChapterStoryMenu();
        }
    }

    public override void PartsRemoved(ViewBase view)
    {
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }
#endregion
}
