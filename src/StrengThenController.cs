/*
 * Drives the hero strengthen screen. It attaches a hero animation whose completion events chain
 * atk1 into cheer and then into idle, and it builds soul and hero icon child view models from the
 * strengthen results. It also opens a level-up popup filled from the result, and it empties the
 * icons or souls when the absorb effect plays. LoadSouls needs ResultRankUpBl set, and
 * LoadHeroIcons needs Result set, before they are called.
 */
using System;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.MVVM;
using JsonFx.Json;
using System.Linq;
using UniRx;

public class StrengThenController : StrengThenControllerBase
{
	public override void InitializeStrengThen(StrengThenViewModel viewModel)
	{
		base.InitializeStrengThen(viewModel);
		viewModel.HeroAnimation = this.CreateViewModel<HeroAnimationViewModel>();
		// Each finished clip reports its name as the command argument. OnChangeLayer uses that
		// name to choose the next clip.
		viewModel.HeroAnimation.OnAnimationComplete.Subscribe(command => OnChangeLayer(viewModel, command.Sender as HeroAnimationViewModel, command.Argument));
	}

	public override void LoadSouls(StrengThenViewModel viewModel)
	{
		base.LoadSouls(viewModel);		
		// Adds one new soul view model per holy water entry; for example, three entries add three
		// souls.
		for (int i = viewModel.ResultRankUpBl.HolyWaterList.Count, index = 0; index < i; index++)
		{
			SoulStrengThenViewModel soulStrengThenViewModel = this.CreateViewModel<SoulStrengThenViewModel>();
			viewModel.Souls.Add(soulStrengThenViewModel);
		}	
	}

	public override void LoadHeroIcons(StrengThenViewModel viewModel)
	{
		base.LoadHeroIcons (viewModel);
		for (int i = viewModel.Result.HeroMaterial.Count, index = 0; index < i; index++)
		{
			var heroIconViewModel = this.CreateViewModel<HeroIconViewModel>();
			heroIconViewModel.Hero = viewModel.Result.HeroMaterial[index];
			viewModel.HeroIcons.Add(heroIconViewModel);
		    // The icon is initialized only after its Hero has been set and it has been added to
		    // HeroIcons.
		    heroIconViewModel.ExecuteOnInitHeroIcon();
		}		
	}
	
	public override void ShowStrengThenView(StrengThenViewModel viewModel)
	{
		base.ShowStrengThenView(viewModel);	
	}

	/// <summary>
	/// When atk1 ends, cheer starts. When cheer ends, the hero returns to idle and
	/// EndAnimStrengthen fires. Any other clip name does nothing.
	/// </summary>
	private void OnChangeLayer(StrengThenViewModel viewModel, HeroAnimationViewModel heroAnimationViewModel, string stateAnim)
	{
		if (stateAnim == "cheer")
		{
			heroAnimationViewModel.ExecuteOnChangeAnimation("idle");
			viewModel.ExecuteEndAnimStrengthen();
		}

		if (stateAnim == "atk1")
		{
		    heroAnimationViewModel.ExecuteOnChangeAnimation("cheer");
		}
	}
	
	public override void ShowLevelUpResult(StrengThenViewModel viewModel)
	{
		base.ShowLevelUpResult(viewModel);

		// With no result there is nothing to display, so no popup is opened.
		if (viewModel.Result == null)
		{
			return;
		}
		uFrameKernel.Instance.Publish(new OpenScreenCommand()
		{
			ContentType = typeof (PopupLevelUpResultViewModel),
			OnCreatedViewModel = vm =>
			{
				PopupLevelUpResultViewModel uFrameViewModel = vm as PopupLevelUpResultViewModel;
				if (uFrameViewModel != null)
				{
					Utilities.ClearListViewModel(uFrameViewModel.Materials);
					Utilities.ClearListViewModel(uFrameViewModel.MaterialsParam);
					uFrameViewModel.OldUserHero = viewModel.Result.OldUserHero;
					uFrameViewModel.NewUserHero = viewModel.Result.NewUserHero;
					uFrameViewModel.MaterialsParam.AddRange(viewModel.HeroMaterials);
					// The materials move to the popup: once they are copied, the source list is
					// cleared.
					viewModel.HeroMaterials.Clear();
					uFrameViewModel.IsBigSuccess = viewModel.Result.IsBigSuccess;
					// The displayed factor never goes below 1: a configured 0 shows as 1, while 2
					// stays 2.
					uFrameViewModel.BigSuccessFator = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.BigSuccessFactor < 1
					? 1
					: Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.BigSuccessFactor;
				}
			}
		});
	}

	public override void ShowEffectCharAbsorb(StrengThenViewModel viewModel)
	{
		base.ShowEffectCharAbsorb(viewModel);
         
		// CharLevelUp empties the hero icons and CharRankUp empties the souls, removing from the
		// back. Any other type leaves both lists untouched.
		if (viewModel.StrengThenType == StrengThenType.CharLevelUp)
		{
			var count = viewModel.HeroIcons.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				viewModel.HeroIcons.RemoveAt(i);
			}
		}
		else if (viewModel.StrengThenType == StrengThenType.CharRankUp)
		{
			var count = viewModel.Souls.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				viewModel.Souls.RemoveAt(i);
			}
		}
	}
}
