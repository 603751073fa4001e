/*
 * Fills a category item's display name from its master category when the item's init command runs.
 * The other overrides here only defer to the base controller.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;
public class CategoryItemController : CategoryItemControllerBase {
    public CategoryItemController() : 
            base() {
    }

    public override void InitializeCategoryItem(CategoryItemViewModel viewModel) {
        base.InitializeCategoryItem(viewModel);
      }

    public override void OnClickOnItem(CategoryItemViewModel viewModel) {
            base.OnClickOnItem(viewModel);
        }

    /// <summary>
    /// Publish the OnInitCategoryItem command.
    /// </summary>
    public override void OnInitCategoryItem(CategoryItemViewModel viewModel) {
        base.OnInitCategoryItem(viewModel);
        // Without a master category, CategoryName keeps whatever value it already had.
        if(viewModel.MasterHeroCategory != null)
        {
            viewModel.CategoryName = viewModel.MasterHeroCategory.Name;
        }
    }
}
