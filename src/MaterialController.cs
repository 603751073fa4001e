/*
 * Controller for single material view models. Both the initializer and the SelectThisMaterial
 * override only call their base versions and add no behaviour.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;
using UniRx;
using MiniJSON;
public class MaterialController : MaterialControllerBase
{

	public override void InitializeMaterial (MaterialViewModel viewModel) {
		base.InitializeMaterial(viewModel);
	}
	public override void SelectThisMaterial (MaterialViewModel viewModel) {
		base.SelectThisMaterial(viewModel);
	}
}
