/*
 * Soul strengthen controller whose initialize and CharAbsorb overrides only call the base
 * implementations, so its behaviour is whatever the base class does.
 */
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.MVVM;
using JsonFx.Json;
using DG.Tweening;

public class SoulStrengThenController : SoulStrengThenControllerBase
{
	public override void InitializeSoulStrengThen(SoulStrengThenViewModel viewModel)
	{
		base.InitializeSoulStrengThen(viewModel);
	}

	public override void CharAbsorb(SoulStrengThenViewModel viewModel)
	{
		base.CharAbsorb(viewModel);
	}
}
