/*
 * Page controller whose overrides only call through to PageControllerBase, adding no behaviour of
 * their own.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

public class PageController : PageControllerBase
{
	public override void InitializePage(PageViewModel viewModel)
	{
		base.InitializePage(viewModel);
	}

	public override void ClickThisPage(PageViewModel viewModel)
	{
		base.ClickThisPage(viewModel);
	}
}
