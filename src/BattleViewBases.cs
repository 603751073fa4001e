/*
 * Base view classes that connect battle view models to overridable handler methods. Each class
 * exposes a typed accessor that casts the shared _viewModel field to its own view-model type. Each
 * Bind override calls base.Bind first and then registers property, command and collection bindings
 * against that accessor. Every handler here has an empty body or returns null, so behaviour comes
 * from subclasses that override them. Binding is the point where the view model must already be
 * set, because each registration reads members through the typed accessor.
 */
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Adds only a typed accessor on top of BattlePVPView, so all bindings and handlers come from that
/// parent.
/// </summary>
public class BattleReplayViewBase : BattlePVPView
{
	public BattleReplayViewBase() : base()
	{
	}

	/// <summary>
	/// An explicit cast: it throws InvalidCastException if _viewModel holds a different view-model
	/// type, and yields null if _viewModel is null.
	/// </summary>
	public BattleReplayViewModel BattleReplay
	{
		get
		{
			return (BattleReplayViewModel)_viewModel;
		}
	}
}

/// <summary>
/// Adds only a typed accessor over BattleView; it registers no bindings of its own.
/// </summary>
public class BattleReviewViewBase : BattleView
{
	public BattleReviewViewBase() : base()
	{
	}

	/// <summary>
	/// Same cast rule as the other accessors: the wrong view-model type throws when this is read,
	/// not when it is assigned.
	/// </summary>
	public BattleReviewViewModel BattleReview
	{
		get
		{
			return (BattleReviewViewModel)_viewModel;
		}
	}
}

/// <summary>
/// Extends BattleRealtimeView with six command bindings and one float property binding.
/// </summary>
public class BattleSpecialBossRealtimeViewBase : BattleRealtimeView
{
	public BattleSpecialBossRealtimeViewBase() : base()
	{
	}

	/// <summary>
	/// Every binding in Bind below reads through this accessor, so the view model must be a
	/// BattleSpecialBossRealtimeViewModel before Bind runs.
	/// </summary>
	public BattleSpecialBossRealtimeViewModel BattleSpecialBossRealtime
	{
		get
		{
			return (BattleSpecialBossRealtimeViewModel)_viewModel;
		}
	}

	/// <summary>
	/// Bindings are registered in sequence on top of whatever the parent registered.
	/// </summary>
	public override void Bind()
	{
		// Runs first, so the parent's bindings exist before this class adds its own; dropping this
		// call would leave every inherited property and command unbound.
		base.Bind();
		this.BindCommandExecuted<HidePanelCanPickCommand>(BattleSpecialBossRealtime.HidePanelCanPickCommand, HidePanelCanPickExecuted);
		this.BindCommandExecuted<PushPowerCommand>(BattleSpecialBossRealtime.PushPowerCommand, PushPowerExecuted);
		this.BindCommandExecuted<LoadPanelsForTeamsCommand>(BattleSpecialBossRealtime.LoadPanelsForTeamsCommand, LoadPanelsForTeamsExecuted);
		this.BindCommandExecuted<ShowPanelCanPickCommand>(BattleSpecialBossRealtime.ShowPanelCanPickCommand, ShowPanelCanPickExecuted);
		// The only property binding in this class; the float value is passed to
		// PowerPercentChanged as arg1.
		this.BindProperty<float>(BattleSpecialBossRealtime.PowerPercentProperty, PowerPercentChanged);
		this.BindCommandExecuted<ShowOrHideCoopCommand>(BattleSpecialBossRealtime.ShowOrHideCoopCommand, ShowOrHideCoopExecuted);
		this.BindCommandExecuted<UpdateUIForPanelCommand>(BattleSpecialBossRealtime.UpdateUIForPanelCommand, UpdateUIForPanelExecuted);
	}

	/// <summary>
	/// Each handler below is an empty virtual hook that receives the command instance from its
	/// binding; a subclass overrides only the ones it reacts to.
	/// </summary>
	public virtual void HidePanelCanPickExecuted(HidePanelCanPickCommand command)
	{
	}

	public virtual void PushPowerExecuted(PushPowerCommand command)
	{
	}

	public virtual void LoadPanelsForTeamsExecuted(LoadPanelsForTeamsCommand command)
	{
	}

	public virtual void ShowPanelCanPickExecuted(ShowPanelCanPickCommand command)
	{
	}

	/// <summary>
	/// Receives the new PowerPercentProperty value as arg1.
	/// </summary>
	public virtual void PowerPercentChanged(float arg1)
	{
	}

	public virtual void ShowOrHideCoopExecuted(ShowOrHideCoopCommand command)
	{
	}

	public virtual void UpdateUIForPanelExecuted(UpdateUIForPanelCommand command)
	{
	}
}

/// <summary>
/// Typed-accessor-only subclass of BattleNotLimitTimeView; it has no bindings of its own.
/// </summary>
public class BattleTest20HeroesViewBase : BattleNotLimitTimeView
{
	public BattleTest20HeroesViewBase() : base()
	{
	}

	public BattleTest20HeroesViewModel BattleTest20Heroes
	{
		get
		{
			return (BattleTest20HeroesViewModel)_viewModel;
		}
	}
}

/// <summary>
/// Shares BattleNotLimitTimeView as its parent with the tutorial and hero-test bases; it adds only
/// a typed accessor.
/// </summary>
public class BattleTestMissionBalanceBase : BattleNotLimitTimeView
{
	public BattleTestMissionBalanceBase() : base()
	{
	}

	public BattleTestMissionBalanceViewModel BattleTestMissionBalance
	{
		get
		{
			return (BattleTestMissionBalanceViewModel)_viewModel;
		}
	}
}

/// <summary>
/// The only BattleNotLimitTimeView subclass in this file that binds anything beyond what its parent
/// binds.
/// </summary>
public class BattleTutorialViewBase : BattleNotLimitTimeView
{
	public BattleTutorialViewBase() : base()
	{
	}

	public BattleTutorialViewModel BattleTutorial
	{
		get
		{
			return (BattleTutorialViewModel)_viewModel;
		}
	}

	/// <summary>
	/// Keeps the parent's bindings by calling base.Bind before adding its one command.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		this.BindCommandExecuted<ShowOrHideHandCursorCommand>(BattleTutorial.ShowOrHideHandCursorCommand, ShowOrHideHandCursorExecuted);
	}

	/// <summary>
	/// Empty by default; a subclass fills it in to react to the command.
	/// </summary>
	public virtual void ShowOrHideHandCursorExecuted(ShowOrHideHandCursorCommand command)
	{
	}
}

/// <summary>
/// Root battle view that registers most of the bindings in this file: six properties, many commands
/// and four collections. Each kind of binding ends in its own overridable method.
/// </summary>
public class BattleViewBase : Core.MVVM.ViewBase
{
	/// <summary>
	/// Each list is passed to one BindCollection call in Bind. It is created with the instance, so
	/// it is non-null by the time Bind runs.
	/// </summary>
	protected List<Core.MVVM.ViewBase> _heroesView = new List<Core.MVVM.ViewBase>();
	protected List<Core.MVVM.ViewBase> _heroesEnemyView = new List<Core.MVVM.ViewBase>();
	protected List<Core.MVVM.ViewBase> _skillsManagerView = new List<Core.MVVM.ViewBase>();
	protected List<Core.MVVM.ViewBase> _projectilesView = new List<Core.MVVM.ViewBase>();

	public BattleViewBase() : base()
	{
	}

	/// <summary>
	/// Bind reads every property, command and collection through this accessor, so a missing or
	/// wrongly typed view model makes Bind throw.
	/// </summary>
	public BattleViewModel Battle
	{
		get
		{
			return (BattleViewModel)_viewModel;
		}
	}

	/// <summary>
	/// Properties are bound first, then commands, then the four collections.
	/// </summary>
	public override void Bind()
	{
		// Must stay first so that Core.MVVM.ViewBase can do its own binding before this class adds
		// its own.
		base.Bind();
		// Each BindProperty pairs a view-model property with a handler that receives the new value
		// as arg1, typed to match the property.
		this.BindProperty<string>(Battle.NameProperty, NameChanged);
		this.BindProperty<int>(Battle.CurrentWaveProperty, CurrentWaveChanged);
		this.BindProperty<int>(Battle.CurrentTurnProperty, CurrentTurnChanged);
		this.BindProperty<string>(Battle.ContentLoadingProperty, ContentLoadingChanged);
		this.BindProperty<bool>(Battle.IsOpenningConversationProperty, IsOpenningConversationChanged);
		this.BindProperty<bool>(Battle.IsFinishBattleProperty, IsFinishBattleChanged);
		// Each BindCommandExecuted routes a view-model command to the matching virtual ...Executed
		// method below, passing the command instance.
		this.BindCommandExecuted<CreateMainEffectBattleCommand>(Battle.CreateMainEffectBattleCommand, CreateMainEffectBattleExecuted);
		this.BindCommandExecuted<AnimationForBossLevelUpCommand>(Battle.AnimationForBossLevelUpCommand, AnimationForBossLevelUpExecuted);
		this.BindCommandExecuted<CreateLoadingViewCommand>(Battle.CreateLoadingViewCommand, CreateLoadingViewExecuted);
		this.BindCommandExecuted<CreateHeroLeaderCommand>(Battle.CreateHeroLeaderCommand, CreateHeroLeaderExecuted);
		this.BindCommandExecuted<CreateBackgroundEffectBattleCommand>(Battle.CreateBackgroundEffectBattleCommand, CreateBackgroundEffectBattleExecuted);
		this.BindCommandExecuted<CreateCutInEffectBattleCommand>(Battle.CreateCutInEffectBattleCommand, CreateCutInEffectBattleExecuted);
		this.BindCommandExecuted<FadeOutLayerParalaxCommand>(Battle.FadeOutLayerParalaxCommand, FadeOutLayerParalaxExecuted);
		this.BindCommandExecuted<AnimationForSummonFriendCommand>(Battle.AnimationForSummonFriendCommand, AnimationForSummonFriendExecuted);
		this.BindCommandExecuted<CreateSpecialImpactEffectBattleCommand>(Battle.CreateSpecialImpactEffectBattleCommand, CreateSpecialImpactEffectBattleExecuted);
		this.BindCommandExecuted<CreateSummonFriendCommand>(Battle.CreateSummonFriendCommand, CreateSummonFriendExecuted);
		this.BindCommandExecuted<ChangeStackHeroesCommand>(Battle.ChangeStackHeroesCommand, ChangeStackHeroesExecuted);
		this.BindCommandExecuted<CreateHeaderViewCommand>(Battle.CreateHeaderViewCommand, CreateHeaderViewExecuted);
		this.BindCommandExecuted<CreateListSkillBattleIconManagerCommand>(Battle.CreateListSkillBattleIconManagerCommand, CreateListSkillBattleIconManagerExecuted);
		this.BindCommandExecuted<SetEnableForOverlayCommand>(Battle.SetEnableForOverlayCommand, SetEnableForOverlayExecuted);
		this.BindCommandExecuted<BossCutInCommand>(Battle.BossCutInCommand, BossCutInExecuted);
		this.BindCommandExecuted<VerifyResourceDoneCommand>(Battle.VerifyResourceDoneCommand, VerifyResourceDoneExecuted);
		this.BindCommandExecuted<AnimationForNextWaveCommand>(Battle.AnimationForNextWaveCommand, AnimationForNextWaveExecuted);
		this.BindCommandExecuted<AnimationForStartBattleCommand>(Battle.AnimationForStartBattleCommand, AnimationForStartBattleExecuted);
		this.BindCommandExecuted<SetEnableForListSkillBattleIconManagerCommand>(Battle.SetEnableForListSkillBattleIconManagerCommand, SetEnableForListSkillBattleIconManagerExecuted);
		this.BindCommandExecuted<AnimationForBossWarningCommand>(Battle.AnimationForBossWarningCommand, AnimationForBossWarningExecuted);
		this.BindCommandExecuted<AnimationForKOCommand>(Battle.AnimationForKOCommand, AnimationForKOExecuted);
		this.BindCommandExecuted<ShowOrHideAnimBackgroundCommand>(Battle.ShowOrHideAnimBackgroundCommand, ShowOrHideAnimBackgroundExecuted);
		this.BindCommandExecuted<AnimationForEndBattleCommand>(Battle.AnimationForEndBattleCommand, AnimationForEndBattleExecuted);
		this.BindCommandExecuted<FadeInLayerParalaxCommand>(Battle.FadeInLayerParalaxCommand, FadeInLayerParalaxExecuted);
		this.BindCommandExecuted<MoveNextWaveCommand>(Battle.MoveNextWaveCommand, MoveNextWaveExecuted);
		this.BindCommandExecuted<FadeInCameraBattleCommand>(Battle.FadeInCameraBattleCommand, FadeInCameraBattleExecuted);
		this.BindCommandExecuted<ChangeStackSkillCommand>(Battle.ChangeStackSkillCommand, ChangeStackSkillExecuted);
		this.BindCommandExecuted<FightCommand>(Battle.FightCommand, FightExecuted);
		this.BindCommandExecuted<FinishBattleCommand>(Battle.FinishBattleCommand, FinishBattleExecuted);
		this.BindCommandExecuted<OpenMenuCommand>(Battle.OpenMenuCommand, OpenMenuExecuted);
		this.BindCommandExecuted<QuitCommand>(Battle.QuitCommand, QuitExecuted);
		this.BindCommandExecuted<CallParallaxCommand>(Battle.CallParallaxCommand, CallParallaxExecuted);
		this.BindCommandExecuted<LoadBattleDoneCommand>(Battle.LoadBattleDoneCommand, LoadBattleDoneExecuted);
		this.BindCommandExecuted<PauseWhenQuitBattleCommand>(Battle.PauseWhenQuitBattleCommand, PauseWhenQuitBattleExecuted);
		this.BindCommandExecuted<CloseLoadingBattleCommand>(Battle.CloseLoadingBattleCommand, CloseLoadingBattleExecuted);
		this.BindCommandExecuted<UpdateToogleAutoCommand>(Battle.UpdateToogleAutoCommand, UpdateToogleAutoExecuted);
		this.BindCommandExecuted<UpdateHeroHelperIconCommand>(Battle.UpdateHeroHelperIconCommand, UpdateHeroHelperIconExecuted);
		this.BindCommandExecuted<PrepareBattleCommand>(Battle.PrepareBattleCommand, PrepareBattleExecuted);
		// Each BindCollection takes a source collection, a factory for item views, the list that
		// holds those views, and added and removed callbacks. Heroes and HeroesEnemy both hold
		// HeroBattleViewModel items.
		this.BindCollection<HeroBattleViewModel>(Battle.Heroes, HeroesCreateView, _heroesView, HeroesAdded, HeroesRemoved);
		this.BindCollection<HeroBattleViewModel>(Battle.HeroesEnemy, HeroesEnemyCreateView, _heroesEnemyView, HeroesEnemyAdded, HeroesEnemyRemoved);
		// Skill icon managers use their own factory and the _skillsManagerView list.
		this.BindCollection<SkillBattleIconManagerViewModel>(Battle.ListSkillBattleIconManager, ListSkillBattleIconManagerCreateView, _skillsManagerView, ListSkillBattleIconManagerAdded, ListSkillBattleIconManagerRemoved);
		// Projectiles follow the same pattern, with _projectilesView as their view list.
		this.BindCollection<ProjectileBattleViewModel>(Battle.Projectiles, ProjectilesCreateView, _projectilesView, ProjectilesAdded, ProjectilesRemoved);
	}

	/// <summary>
	/// Only forwards to the parent; it is kept as an override point for subclasses.
	/// </summary>
	public override void AfterBind()
	{
		base.AfterBind();
	}

	/// <summary>
	/// Empty hook for its bound command; the command and property handlers that follow work the
	/// same way.
	/// </summary>
	public virtual void CreateMainEffectBattleExecuted(CreateMainEffectBattleCommand command)
	{
	}

	public virtual void AnimationForBossLevelUpExecuted(AnimationForBossLevelUpCommand command)
	{
	}

	public virtual void CreateLoadingViewExecuted(CreateLoadingViewCommand command)
	{
	}

	public virtual void CreateHeroLeaderExecuted(CreateHeroLeaderCommand command)
	{
	}

	public virtual void CreateBackgroundEffectBattleExecuted(CreateBackgroundEffectBattleCommand command)
	{
	}

	public virtual void CreateCutInEffectBattleExecuted(CreateCutInEffectBattleCommand command)
	{
	}

	public virtual void FadeOutLayerParalaxExecuted(FadeOutLayerParalaxCommand command)
	{
	}

	public virtual void AnimationForSummonFriendExecuted(AnimationForSummonFriendCommand command)
	{
	}

	public virtual void CreateSpecialImpactEffectBattleExecuted(CreateSpecialImpactEffectBattleCommand command)
	{
	}

	public virtual void CreateSummonFriendExecuted(CreateSummonFriendCommand command)
	{
	}

	public virtual void ChangeStackHeroesExecuted(ChangeStackHeroesCommand command)
	{
	}

	public virtual void CreateHeaderViewExecuted(CreateHeaderViewCommand command)
	{
	}

	public virtual void CreateListSkillBattleIconManagerExecuted(CreateListSkillBattleIconManagerCommand command)
	{
	}

	public virtual void SetEnableForOverlayExecuted(SetEnableForOverlayCommand command)
	{
	}

	public virtual void BossCutInExecuted(BossCutInCommand command)
	{
	}

	/// <summary>
	/// Receives the new NameProperty string; NameProperty is bound first in Bind.
	/// </summary>
	public virtual void NameChanged(string arg1)
	{
	}

	public virtual void VerifyResourceDoneExecuted(VerifyResourceDoneCommand command)
	{
	}

	public virtual void AnimationForNextWaveExecuted(AnimationForNextWaveCommand command)
	{
	}

	/// <summary>
	/// Factory for views of Heroes items; this default returns null. A subclass overrides it to
	/// build a view from the given view model.
	/// </summary>
	public virtual Core.MVVM.ViewBase HeroesCreateView(Core.MVVM.ViewModel viewModel)
	{
		return null;
	}

	/// <summary>
	/// Called with a view for the Heroes collection; the default does nothing.
	/// </summary>
	public virtual void HeroesAdded(Core.MVVM.ViewBase view)
	{
	}

	/// <summary>
	/// Counterpart of HeroesAdded for views leaving the Heroes collection.
	/// </summary>
	public virtual void HeroesRemoved(Core.MVVM.ViewBase view)
	{
	}

	public virtual void AnimationForStartBattleExecuted(AnimationForStartBattleCommand command)
	{
	}

	public virtual void SetEnableForListSkillBattleIconManagerExecuted(SetEnableForListSkillBattleIconManagerCommand command)
	{
	}

	public virtual void AnimationForBossWarningExecuted(AnimationForBossWarningCommand command)
	{
	}

	public virtual void AnimationForKOExecuted(AnimationForKOCommand command)
	{
	}

	public virtual void ShowOrHideAnimBackgroundExecuted(ShowOrHideAnimBackgroundCommand command)
	{
	}

	public virtual void AnimationForEndBattleExecuted(AnimationForEndBattleCommand command)
	{
	}

	public virtual void FadeInLayerParalaxExecuted(FadeInLayerParalaxCommand command)
	{
	}

	public virtual void MoveNextWaveExecuted(MoveNextWaveCommand command)
	{
	}

	public virtual void FadeInCameraBattleExecuted(FadeInCameraBattleCommand command)
	{
	}

	public virtual void ChangeStackSkillExecuted(ChangeStackSkillCommand command)
	{
	}

	/// <summary>
	/// Factory for enemy hero views; it is separate from HeroesCreateView even though both
	/// collections hold HeroBattleViewModel items.
	/// </summary>
	public virtual Core.MVVM.ViewBase HeroesEnemyCreateView(Core.MVVM.ViewModel viewModel)
	{
		return null;
	}

	public virtual void HeroesEnemyAdded(Core.MVVM.ViewBase view)
	{
	}

	public virtual void HeroesEnemyRemoved(Core.MVVM.ViewBase view)
	{
	}

	public virtual void FightExecuted(FightCommand command)
	{
	}

	public virtual void FinishBattleExecuted(FinishBattleCommand command)
	{
	}

	/// <summary>
	/// Factory for skill icon manager views; the default returns null until it is overridden.
	/// </summary>
	public virtual Core.MVVM.ViewBase ListSkillBattleIconManagerCreateView(Core.MVVM.ViewModel viewModel)
	{
		return null;
	}

	public virtual void ListSkillBattleIconManagerAdded(Core.MVVM.ViewBase view)
	{
	}

	public virtual void ListSkillBattleIconManagerRemoved(Core.MVVM.ViewBase view)
	{
	}

	/// <summary>
	/// Factory for projectile views; the default returns null.
	/// </summary>
	public virtual Core.MVVM.ViewBase ProjectilesCreateView(Core.MVVM.ViewModel viewModel)
	{
		return null;
	}

	public virtual void ProjectilesAdded(Core.MVVM.ViewBase view)
	{
	}

	public virtual void ProjectilesRemoved(Core.MVVM.ViewBase view)
	{
	}

	public virtual void OpenMenuExecuted(OpenMenuCommand command)
	{
	}

	public virtual void QuitExecuted(QuitCommand command)
	{
	}

	public virtual void CallParallaxExecuted(CallParallaxCommand command)
	{
	}

	public virtual void PrepareBattleExecuted(PrepareBattleCommand command)
	{
	}

	public virtual void LoadBattleDoneExecuted(LoadBattleDoneCommand command)
	{
	}

	public virtual void PauseWhenQuitBattleExecuted(PauseWhenQuitBattleCommand command)
	{
	}

	public virtual void CloseLoadingBattleExecuted(CloseLoadingBattleCommand command)
	{
	}

	public virtual void UpdateToogleAutoExecuted(UpdateToogleAutoCommand command)
	{
	}

	public virtual void UpdateHeroHelperIconExecuted(UpdateHeroHelperIconCommand command)
	{
	}

	/// <summary>
	/// Receives the new CurrentTurnProperty int.
	/// </summary>
	public virtual void CurrentTurnChanged(int arg1)
	{
	}

	/// <summary>
	/// Receives the new CurrentWaveProperty int.
	/// </summary>
	public virtual void CurrentWaveChanged(int arg1)
	{
	}

	public virtual void ContentLoadingChanged(string arg1)
	{
	}

	/// <summary>
	/// Receives the new IsOpenningConversationProperty flag.
	/// </summary>
	public virtual void IsOpenningConversationChanged(bool arg1)
	{
	}

	/// <summary>
	/// Receives the new IsFinishBattleProperty flag.
	/// </summary>
	public virtual void IsFinishBattleChanged(bool arg1)
	{
	}
}

/// <summary>
/// Health-bar view bound to HeroBattleViewModel, the same item type as the Heroes and HeroesEnemy
/// collections of BattleViewModel.
/// </summary>
public class HeroBattleHealthBarViewBase : Core.MVVM.ViewBase
{
	public HeroBattleHealthBarViewBase() : base()
	{
	}

	/// <summary>
	/// The cast here requires a HeroBattleViewModel, so Bind fails for any other view-model type.
	/// </summary>
	public HeroBattleViewModel HeroBattle
	{
		get
		{
			return (HeroBattleViewModel)_viewModel;
		}
	}

	/// <summary>
	/// Binds three properties and then three health-bar commands, after the parent's bindings.
	/// </summary>
	public override void Bind()
	{
		base.Bind();
		// HP is bound as a float and level as an int; each handler receives the new value as arg1.
		this.BindProperty<float>(HeroBattle.CurrentHPProperty, CurrentHPChanged);
		this.BindProperty<int>(HeroBattle.LevelProperty, LevelChanged);
		// Passes the new position as a Vector3 to PositionViewChanged.
		this.BindProperty<UnityEngine.Vector3>(HeroBattle.PositionViewProperty, PositionViewChanged);
		// The disable, enable and destroy commands each go to their own handler.
		this.BindCommandExecuted<DisableHealthBarCommand>(HeroBattle.DisableHealthBarCommand, DisableHealthBarExecuted);
		this.BindCommandExecuted<EnableHealthBarCommand>(HeroBattle.EnableHealthBarCommand, EnableHealthBarExecuted);
		this.BindCommandExecuted<DestroyHealthBarCommand>(HeroBattle.DestroyHealthBarCommand, DestroyHealthBarExecuted);
	}

	public virtual void CurrentHPChanged(float arg1)
	{
	}

	public virtual void LevelChanged(int arg1)
	{
	}

	public virtual void PositionViewChanged(UnityEngine.Vector3 arg1)
	{
	}

	public virtual void DisableHealthBarExecuted(DisableHealthBarCommand command)
	{
	}

	public virtual void EnableHealthBarExecuted(EnableHealthBarCommand command)
	{
	}

	/// <summary>
	/// Empty by default; a subclass supplies the reaction to DestroyHealthBarCommand.
	/// </summary>
	public virtual void DestroyHealthBarExecuted(DestroyHealthBarCommand command)
	{
	}
}
