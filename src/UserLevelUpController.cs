/// <summary>
/// Closes the user level-up popup on its close command by publishing a ClosePopupCommand that names
/// UserLevelUpViewModel.
/// </summary>
public class UserLevelUpController : UserLevelUpControllerBase
{
    public override void InitializeUserLevelUp(UserLevelUpViewModel viewModel)
    {
        base.InitializeUserLevelUp(viewModel);
    }

    public override void CloseUserLevelUp(UserLevelUpViewModel viewModel)
    {
        base.CloseUserLevelUp(viewModel);
        Publish(new ClosePopupCommand
        {
            ContentType = typeof(UserLevelUpViewModel)
        });
    }
}
