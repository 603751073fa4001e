/*
 * Login reward package view whose overrides only call the base initialization and binding.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class RewardPackageLoginView : RewardPackageLoginViewBase
{
    #region BaseOverride

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    #endregion
}
