/// <summary>
/// Handles a click on one icon in the picker. It clears IsSelected on every item in the owning
/// popup's ListIcon, then flags the clicked item, copies its icon into the popup's SelectedIcon and
/// refreshes the popup, leaving the clicked item as the single selection.
/// </summary>
public class SelectIconItemController : SelectIconItemControllerBase
{
    public SelectIconItemController()
    {
    }

    public override void InitializeSelectIconItem(SelectIconItemViewModel viewModel)
    {
        base.InitializeSelectIconItem(viewModel);
    }

    public override void OnClick(SelectIconItemViewModel viewModel)
    {
        base.OnClick(viewModel);
        foreach (SelectIconItemViewModel item in viewModel.IconPopup.ListIcon)
        {
            if (item.IsSelected)
            {
                item.IsSelected = false;
            }
        }

        viewModel.IsSelected = true;
        viewModel.IconPopup.SelectedIcon = viewModel.Icon;
        viewModel.IconPopup.ExecuteUpdateUi();
    }
}
