using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;

/// <summary>
/// One player entry of the arena list; all binding comes from the base class.
/// </summary>
public class UserInfoCommonItemView : UserInfoCommonItemViewBase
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
