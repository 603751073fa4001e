/*
 * Category list entry view: it shows the category name, toggles goActiveButton to follow IsActive,
 * and runs the model's init-category command once binding is done.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class CategoryItemView : CategoryItemViewBase
{
    public Text txtCategoryName;
    public GameObject goActiveButton;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
    
    public override void AfterBind()
    {
        base.AfterBind();
        // Fired only after base.AfterBind has finished, so the init command runs on a fully bound
        // view.
        CategoryItem.ExecuteOnInitCategoryItem();
    }

    public override void CategoryNameChanged(string arg1)
    {
        // A null name leaves the previous text in place.
        if (arg1 == null)
            return;

        SetText(txtCategoryName, arg1, "{0}");
    }
    
    public override void MasterHeroCategoryChanged(MasterHeroCategory arg1)
    {
    }

    public override void IsActiveChanged(bool arg1)
    {
        base.IsActiveChanged(arg1);
        SetActive(goActiveButton, arg1);
    }
}
