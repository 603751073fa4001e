/*
 * Controller for game item view models. Its initializer only forwards to the base class and adds
 * nothing.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;
using UniRx;
using MiniJSON;
public class GameItemController : GameItemControllerBase
{

	public override void InitializeGameItem (GameItemViewModel viewModel) {
		base.InitializeGameItem(viewModel);
	}
}
