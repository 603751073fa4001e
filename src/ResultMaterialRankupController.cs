/*
 * Controller for the rankup result popup's view model. Its initializer only forwards to the base
 * class and adds nothing.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;
using UniRx;
using MiniJSON;
public class ResultMaterialRankupController : ResultMaterialRankupControllerBase
{

	public override void InitializeResultMaterialRankup (ResultMaterialRankupViewModel viewModel) {
		base.InitializeResultMaterialRankup(viewModel);
	}
}
