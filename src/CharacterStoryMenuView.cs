using uFrame.MVVM.Views;

/// <summary>
/// The character story menu: its hero categories are loaded each time it shows.
/// </summary>
public class CharacterStoryMenuView : CharacterStoryMenuViewBase
{
#region Event Handlers
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            ExecuteLoadCharacterStoryMenu();
        }
    }

    public override void CategoriesRemoved(ViewBase view)
    {
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }
#endregion
}
