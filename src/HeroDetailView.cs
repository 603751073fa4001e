using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

/// <summary>
/// Hero detail panel; all binding comes from the base class.
/// </summary>
public class HeroDetailView : HeroDetailViewBase
{
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
