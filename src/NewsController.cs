/*
 * News controller whose overrides only call through to NewsControllerBase, adding no behaviour of
 * their own.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

public class NewsController : NewsControllerBase
{
	public override void InitializeNews(NewsViewModel viewModel)
	{
		base.InitializeNews(viewModel);
	}

	public override void LoadNews(NewsViewModel viewModel)
	{
		base.LoadNews(viewModel);
	}

	public override void ClickThisNews(NewsViewModel viewModel)
	{
		base.ClickThisNews(viewModel);
	}
}
