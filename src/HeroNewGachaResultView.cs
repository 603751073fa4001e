/*
 * Presents one hero pulled in a gacha. When loading completes, the hero is tinted black and both
 * special effects are hidden. Half a second after a tint, the effect animator plays its `IDLE`
 * state. An effect command plays `SHOW`. The special-effect command then chooses at most one
 * highlight from the two `EffectSpecial` entries, and holding down on the result opens the hero
 * detail popup for that hero.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public partial class HeroNewGachaResultView : HeroNewGachaResultViewBase
{
	public UnityEngine.Animator EffectAnimator;

	/// <summary>
	/// Position 0 is the highlight for special heroes and position 1 is the highlight for
	/// high-rarity heroes.
	/// </summary>
	public System.Collections.Generic.List<UnityEngine.GameObject> EffectSpecial;
	
	protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
	{
		base.InitializeViewModel(model);
	}
    
	public override void Bind()
	{
		base.Bind();
	}

	/// <summary>
	/// An empty list skips the whole choice. A special hero shows only entry 0, even if it is also
	/// high rarity. A high-rarity hero shows only entry 1. Any other hero shows neither.
	/// </summary>
	public override void OnShowEffectSpecialExecuted(OnShowEffectSpecialCommand command)
	{
		if (EffectSpecial.Count == 0)
		{
			return;
		}

		if (HeroAnimation.IsSpecial)
		{
			uFrame.MVVM.Views.ViewBase.SetActive(EffectSpecial[0].gameObject, true);
			uFrame.MVVM.Views.ViewBase.SetActive(EffectSpecial[1].gameObject, false);
		}
		else if (HeroAnimation.IsRarityHight)
		{
			uFrame.MVVM.Views.ViewBase.SetActive(EffectSpecial[0].gameObject, false);
			uFrame.MVVM.Views.ViewBase.SetActive(EffectSpecial[1].gameObject, true);
		}
		else
		{
			uFrame.MVVM.Views.ViewBase.SetActive(EffectSpecial[0].gameObject, false);
			uFrame.MVVM.Views.ViewBase.SetActive(EffectSpecial[1].gameObject, false);
		}
	}
	
	public override void OnLoadCompleteExecuted(OnLoadCompleteCommand command)
	{
		base.OnLoadCompleteExecuted(command);

		// Tints the hero opaque black and clears both highlights, so nothing is revealed until the
		// effect commands run.
		HeroAnimation.ExecuteOnTintColor(new UnityEngine.Color(0, 0, 0, 1f));
		uFrame.MVVM.Views.ViewBase.SetActive(EffectSpecial[0].gameObject, false);
		uFrame.MVVM.Views.ViewBase.SetActive(EffectSpecial[1].gameObject, false);
	}

	public override void OnTintColorExecuted(OnTintColorCommand command)
	{
		base.OnTintColorExecuted(command);

		// Waits 0.5 s after the tint before playing `IDLE`, and checks the animator again when the
		// timer fires.
		UniRx.Observable.Timer(System.TimeSpan.FromSeconds(0.5f)).Subscribe(effect => 
		{
			if (EffectAnimator != null)
			{
				EffectAnimator.Play("IDLE");
			}
		});
	}

	public override void OnEffectExecuted(OnEffectCommand command)
	{
		base.OnEffectExecuted(command);
		if (EffectAnimator != null)
		{
			EffectAnimator.Play("SHOW");
		}
	}

	/// <summary>
	/// The hold-down listener is registered only if a helper is assigned; without one, holding on
	/// the result does nothing.
	/// </summary>
	public void Start()
	{
		if (this.HoldDownHelper != null)
		{
			this.HoldDownHelper.Callback.AddListener(this.OpenHeroDetail);
		}
	}

	/// <summary>
	/// Publishes an open-popup request only when the hero icon has a user hero. The popup's view
	/// model receives that hero as soon as it is created; the `as` cast leaves other view-model
	/// types untouched.
	/// </summary>
	private void OpenHeroDetail()
	{
		if (this.HeroIcon.Hero != null)
		{
			uFrame.Kernel.uFrameKernel.Instance.Publish(
				new OpenPopupCommand()
				{
					ContentType = typeof(PopupHeroDetailViewModel),
					OnCreatedViewModel = vm =>
					{
						var heroDetailVM = vm as PopupHeroDetailViewModel;
						
						if (heroDetailVM != null)
						{
							heroDetailVM.UserHero = this.HeroIcon.Hero;
						}
					}
				});
		}
	}

}
