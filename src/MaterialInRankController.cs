/*
 * Controller for the ingredient rows shown in a rankup recipe. Its initializer only forwards to
 * the base class.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;
using UniRx;
using MiniJSON;
public class MaterialInRankController : MaterialInRankControllerBase
{

	public override void InitializeMaterialInRank (MaterialInRankViewModel viewModel) {
		base.InitializeMaterialInRank(viewModel);
	}
}
