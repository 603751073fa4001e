/*
 * Connects a category item view model's two commands to handlers, and passes each command's sender
 * on to hooks that do nothing here and are meant to be overridden. Initialize casts the view model
 * to CategoryItemViewModel, so it throws for any other type.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class CategoryItemControllerBase : Controller
{
	
    public CategoryItemControllerBase()
	{
	}

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeCategoryItem((CategoryItemViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new CategoryItemViewModel(string.Empty);
    }

    public virtual void InitializeCategoryItem(CategoryItemViewModel viewModel)
    {
        // Replaces whatever actions the commands had, so each command calls only this controller's
        // handler.
        viewModel.OnClickOnItem.Action = this.OnClickOnItemHandler;
        viewModel.OnInitCategoryItem.Action = this.OnInitCategoryItemHandler;
    }

    public virtual void OnClickOnItem(CategoryItemViewModel viewModel)
    {
    }
    
    public virtual void OnInitCategoryItem(CategoryItemViewModel viewModel)
    {
    }

    public virtual void OnClickOnItemHandler(OnClickOnItemCommand command)
    {
        // The `as` cast gives null when the sender is not a CategoryItemViewModel, so overrides
        // can receive null.
        this.OnClickOnItem(command.Sender as CategoryItemViewModel);
    }

    public virtual void OnInitCategoryItemHandler(OnInitCategoryItemCommand command)
    {
        this.OnInitCategoryItem(command.Sender as CategoryItemViewModel);
    }
}
