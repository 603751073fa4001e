using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// CloseUserLevelUp remains an empty base hook.
/// </summary>
public class UserLevelUpController : UserLevelUpControllerBase
{
    public override void InitializeUserLevelUp(UserLevelUpViewModel viewModel)
    {
        base.InitializeUserLevelUp(viewModel);
    }
}
