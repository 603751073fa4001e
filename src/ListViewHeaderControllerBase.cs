/*
 * Controller for the list-view header view model: it wires no commands, and Initialize only runs
 * the base setup and then the empty, overridable InitializeListViewHeader.
 */
using uFrame.MVVM;

public class ListViewHeaderControllerBase : Controller
{
    public ListViewHeaderControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeListViewHeader(((ListViewHeaderViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new ListViewHeaderViewModel(string.Empty);
    }

    public virtual void InitializeListViewHeader(ListViewHeaderViewModel viewModel)
    {

    }
}
