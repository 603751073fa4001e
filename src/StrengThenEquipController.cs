/*
 * Equipment strengthen controller whose three overrides, for initialize, ShowAnim and StartAnim,
 * each just call the base method, so all behaviour comes from the base class.
 */
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.MVVM;
using JsonFx.Json;

public class StrengThenEquipController : StrengThenEquipControllerBase
{
	public override void InitializeStrengThenEquip(StrengThenEquipViewModel viewModel)
	{
		base.InitializeStrengThenEquip(viewModel);
	}
	
	public override void ShowAnim(StrengThenEquipViewModel viewModel)
	{
		base.ShowAnim(viewModel);
	}
	
	public override void StartAnim(StrengThenEquipViewModel viewModel)
	{
		base.StartAnim(viewModel);
	}
}
