/*
 * Controller for the rankup confirmation view model. It adds no behaviour of its own, and its
 * initializer only forwards to the base class.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;
using UniRx;
using MiniJSON;
public class ConfirmMaterialRankupController : ConfirmMaterialRankupControllerBase
{

	public override void InitializeConfirmMaterialRankup (ConfirmMaterialRankupViewModel viewModel) {
		base.InitializeConfirmMaterialRankup(viewModel);
	}
}
