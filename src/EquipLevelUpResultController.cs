/// <summary>
/// Initializes the level-up result view model by deferring entirely to its base controller.
/// </summary>
public class EquipLevelUpResultController : EquipLevelUpResultControllerBase
{
	public override void InitializeEquipLevelUpResult(EquipLevelUpResultViewModel viewModel)
	{
		base.InitializeEquipLevelUpResult(viewModel);
	}
}
