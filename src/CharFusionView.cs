/*
 * Plays the fusion or over-limit reveal for two heroes, then opens the new-hero result screen.
 * Showing the view resets the view model's exit and end flags and fires the load and start
 * commands. The start handler plays SHOW, switches both heroes to their attack animation when it
 * ends, and plays one sound. The merge handler plays PLAY and exits 1.2 seconds later. CheckExit
 * on the view model stops late start or merge handlers once exit has begun, and NumberHeroAdded
 * decides which slot each new hero view goes into.
 */
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;

/// <summary>
/// View CharFusion.
/// </summary>
public class CharFusionView : CharFusionViewBase {

	public Transform CharLeft;
	public Transform CharRight;
	public AnimatorHelper AnimManager;
	public GameObject prefabHeroAnimation;

	/// <summary>
	/// Makes the custom-event sound play once per start effect; it is cleared when the start effect
	/// begins and set by the first event.
	/// </summary>
	bool _checkLoop;

	protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model)
	{
		base.InitializeViewModel (model);

	}
	
	public override void Bind ()
	{
		base.Bind ();
	}

	public override void AfterBind ()
	{
		base.AfterBind ();
	}

	/// <summary>
	/// Visibles the changed.
	/// </summary>
	/// <param name="arg1">If set to <c>true</c> arg1.</param>
	public override void VisibleChanged (bool arg1)
	{
		base.VisibleChanged (arg1);
		// Only showing does anything here; hiding leaves every flag as it is.
		if (!arg1)
			return;
		CharFusion.CheckExit = false;
		CharFusion.EndAnim = false;
		// Heroes are requested before the start effect, whose completion handler reads the first
		// two hero animations.
		ExecuteLoadHeros ();
		ExecuteShowEffectStart ();
	}

	/// <summary>
	/// Heros the animations create view.
	/// </summary>
	/// <returns>The animations create view.</returns>
	/// <param name="viewModel">View model.</param>
	public override uFrame.MVVM.Views.ViewBase HeroAnimationsCreateView (uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		return InstantiateView (prefabHeroAnimation, viewModel);
	}

	/// <summary>
	/// Heros the animations added.
	/// </summary>
	/// <param name="view">View.</param>
	public override void HeroAnimationsAdded (uFrame.MVVM.Views.ViewBase view)
	{
		Transform trans = view.transform;

		// The counter on the view model picks the slot: 0 goes left and 1 goes right. Any later
		// view keeps the parent it was created with but still gets its scale and position reset
		// below.
		if (CharFusion.NumberHeroAdded == 0) {
			trans.SetParent (CharLeft);
		} else if (CharFusion.NumberHeroAdded == 1) {
			trans.SetParent (CharRight);
		}

		trans.localScale = Vector3.one;
		trans.localPosition = Vector3.zero;

		CharFusion.NumberHeroAdded++;
	}

	/// <summary>
	/// Heros the animations removed.
	/// </summary>
	/// <param name="view">View.</param>
	public override void HeroAnimationsRemoved (uFrame.MVVM.Views.ViewBase view)
	{
		Destroy (view.gameObject);
	}

	/// <summary>
	/// Shows the effect start executed.
	/// </summary>
	/// <param name="command">Command.</param>
	public override void ShowEffectStartExecuted (ShowEffectStartCommand command)
	{
		base.ShowEffectStartExecuted (command);
		if (CharFusion.CheckExit)
			return;
		AnimManager.Play (TriggerName.SHOW.ToString ());
		AudioManager.Instance.StopMusic ();
		_checkLoop = false;

		// Clears itself after the first completion, whatever state it reports, so later animations
		// do not switch the heroes again. Indexes 0 and 1 need at least two hero animations
		// loaded.
		AnimManager.OnAnimationComplete = (state) => {
			if (state == TriggerName.SHOW.ToString ()) {
				CharFusion.HeroAnimations [0].ExecuteOnChangeAnimation ("atk1");
				CharFusion.HeroAnimations [1].ExecuteOnChangeAnimation ("atk1");
			}

			AnimManager.OnAnimationComplete = null;
		};

		// Fires on every custom event, but the flag lets only the first one play a sound; fusion
		// types other than the two listed play none.
		AnimManager.OnCustomEvent1 = (value) => {
			if (_checkLoop == false) {
				_checkLoop = true;
				switch (CharFusion.CharFusionType) {
				case CharFusionType.CharFusion:
					AudioManager.Instance.PlaySoundEffectByKey ("fusion_se", null);
					break;
				case CharFusionType.CharOverLimit:
					AudioManager.Instance.PlaySoundEffectByKey ("overlimit_se", null);
					break;
				}
			}
		};
	}

	void OnExit ()
	{
		// Set first, so any start or merge command that arrives afterwards returns early.
		CharFusion.CheckExit = true;
		if (CharFusion.HeroAnimations != null) {
			foreach (var item in CharFusion.HeroAnimations) {
				item.ExecuteOnUnloadAnimation ();
			}
		}
		if (AnimManager != null) {
			AnimManager.StopAllCoroutines ();
		}

		// Both keys are stopped whichever fusion type ran.
		AudioManager.Instance.StopSoundEffectByKey ("fusion_se");
		AudioManager.Instance.StopSoundEffectByKey ("overlimit_se");

		// The result screen's view model is filled when created: fusion shows the result hero and
		// over-limit shows the base hero, each with its localized title.
		uFrameKernel.Instance.Publish (new OpenScreenCommand () {
			ContentType = typeof(ShowNewHeroViewModel),
			OnCreatedViewModel = (vm) => {
				var showNewHero = vm as ShowNewHeroViewModel;
				if (showNewHero != null) {
					if (CharFusion.CharFusionType == CharFusionType.CharFusion) {
						showNewHero.UserHero = CharFusion.ResultFusion.HeroResult;
						showNewHero.Title = Localize.Get ("ShowNewHero_Fusion");
					}
					else if (CharFusion.CharFusionType == CharFusionType.CharOverLimit) {
						showNewHero.UserHero = CharFusion.ResultOverLimit.BaseHero;
						showNewHero.Title = Localize.Get ("ShowNewHero_OverLimit");
					}
				}
			}
		});
	}

	/// <summary>
	/// Shows the effect merge executed.
	/// </summary>
	/// <param name="command">Command.</param>
	public override void ShowEffectMergeExecuted (ShowEffectMergeCommand command)
	{
		if (CharFusion.CheckExit)
			return;
		AnimManager.Play (TriggerName.PLAY.ToString ());

		// After 1.2 seconds the result screen opens and this one closes.
		this.Delay (1.2f, OnEndAnimScene);
	}

	void OnEndAnimScene ()
	{
		// Publishes the open for the result screen before the close for this one.
		OnExit ();

		uFrameKernel.Instance.Publish (new CloseScreenCommand () {
			ContentType = typeof(CharFusionViewModel)
		});
	}
}
