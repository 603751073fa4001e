/*
 * Four base controllers each bind their view model's commands to handlers, and each handler casts
 * the command's Sender back to the view model type and forwards it to a virtual method that is
 * empty in the base. ReviewHeroesController overrides that flow. On initialization it binds the
 * commands and then reloads at once. A reload runs a coroutine through UniRx that refills HeroList
 * from master hero data, then executes OnLoadHeroesCompleted when the coroutine finishes. A click
 * on a hero icon points a lazily created HeroAnimationViewModel at that icon's hero.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using Random = UnityEngine.Random;

/// <summary>
/// Routes three commands: load-completed, hero click (which carries a HeroIconViewModel) and
/// reload.
/// </summary>
public class ReviewHeroesControllerBase : uFrame.MVVM.Controller
{
	public ReviewHeroesControllerBase()
	{

	}


	/// <summary>
	/// The base Initialize runs before the direct cast; a view model of any other type makes the
	/// cast throw InvalidCastException before any command is bound.
	/// </summary>
	public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializeReviewHeroes((ReviewHeroesViewModel)viewModel);
	}

	

	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
	{
		// The empty string is passed as the new view model's identifier argument.
		return new ReviewHeroesViewModel(string.Empty);
	}

	public virtual void InitializeReviewHeroes(ReviewHeroesViewModel viewModel)
	{
		// Each assignment overwrites whatever Action the command held, so calling this again
		// rebinds rather than stacking handlers.
		viewModel.OnLoadHeroesCompleted.Action = OnLoadHeroesCompletedHandler;
		viewModel.OnClickHeroReview.Action = OnClickHeroReviewHandler;
		viewModel.ReloadReviewHeroes.Action = ReloadReviewHeroesHandler;
	}
    
	public virtual void OnLoadHeroesCompleted( ReviewHeroesViewModel viewModel)
    {
    }
    
	public virtual void ReloadReviewHeroes( ReviewHeroesViewModel viewModel)
    {
    }
    
	public virtual void OnLoadHeroesCompletedHandler(OnLoadHeroesCompletedCommand command)
	{
		// The handlers use "as", not a direct cast, so a Sender of another type reaches the
		// virtual method as null instead of throwing.
		OnLoadHeroesCompleted(command.Sender as ReviewHeroesViewModel);
	}

	public virtual void OnClickHeroReviewHandler(OnClickHeroReviewCommand command)
	{
		// command.Argument is handed through unchanged as the clicked HeroIconViewModel.
		OnClickHeroReview(command.Sender as ReviewHeroesViewModel, command.Argument);
	}

	public virtual void ReloadReviewHeroesHandler(ReloadReviewHeroesCommand command)
	{
		ReloadReviewHeroes(command.Sender as ReviewHeroesViewModel);
	}
    
	public virtual void OnClickHeroReview( ReviewHeroesViewModel viewModel, HeroIconViewModel arg)
    {
    }
    
}
/// <summary>
/// Same shape for the home screen, with six argument-less commands bound to matching virtual
/// methods.
/// </summary>
public class ReviewHomeControllerBase : uFrame.MVVM.Controller
{
	public ReviewHomeControllerBase()
	{

	}


	public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializeReviewHome((ReviewHomeViewModel)viewModel);
	}

	

	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
	{
		return new ReviewHomeViewModel(string.Empty);
	}

	public virtual void InitializeReviewHome(ReviewHomeViewModel viewModel)
	{
		viewModel.ReloadReviewHome.Action = ReloadReviewHomeHandler;
		viewModel.ReviewToMonsterDetail.Action = ReviewToMonsterDetailHandler;
		viewModel.ReviewToCommonEffect.Action = ReviewToCommonEffectHandler;
		viewModel.ReviewSelectMonster.Action = ReviewSelectMonsterHandler;
		viewModel.ReviewToBattle.Action = ReviewToBattleHandler;
		viewModel.ReviewReloadSkins.Action = ReviewReloadSkinsHandler;
	}
    
	public virtual void ReloadReviewHome( ReviewHomeViewModel viewModel)
    {
    }
    
	public virtual void ReviewToMonsterDetail( ReviewHomeViewModel viewModel)
    {
    }
    
	public virtual void ReviewToCommonEffect( ReviewHomeViewModel viewModel)
    {
    }
    
	public virtual void ReviewSelectMonster( ReviewHomeViewModel viewModel)
    {
    }
    
	public virtual void ReviewToBattle( ReviewHomeViewModel viewModel)
    {
    }
    
	public virtual void ReviewReloadSkins( ReviewHomeViewModel viewModel)
    {
    }
    
	public virtual void ReloadReviewHomeHandler(ReloadReviewHomeCommand command)
	{
		ReloadReviewHome(command.Sender as ReviewHomeViewModel);
	}

	public virtual void ReviewToMonsterDetailHandler(ReviewToMonsterDetailCommand command)
	{
		ReviewToMonsterDetail(command.Sender as ReviewHomeViewModel);
	}

	public virtual void ReviewToCommonEffectHandler(ReviewToCommonEffectCommand command)
	{
		ReviewToCommonEffect(command.Sender as ReviewHomeViewModel);
	}

	public virtual void ReviewSelectMonsterHandler(ReviewSelectMonsterCommand command)
	{
		ReviewSelectMonster(command.Sender as ReviewHomeViewModel);
	}

	public virtual void ReviewToBattleHandler(ReviewToBattleCommand command)
	{
		ReviewToBattle(command.Sender as ReviewHomeViewModel);
	}

	public virtual void ReviewReloadSkinsHandler(ReviewReloadSkinsCommand command)
	{
		ReviewReloadSkins(command.Sender as ReviewHomeViewModel);
	}
    
}
/// <summary>
/// Same shape for monster detail, with seven commands; DetailChangeMonster carries a UserHero and
/// CreateEffect carries a GameResourceViewModel as its argument.
/// </summary>
public class ReviewMonsterDetailControllerBase : uFrame.MVVM.Controller
{
	public ReviewMonsterDetailControllerBase()
	{

	}


	public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializeReviewMonsterDetail((ReviewMonsterDetailViewModel)viewModel);
	}

	

	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
	{
		return new ReviewMonsterDetailViewModel(string.Empty);
	}

	public virtual void InitializeReviewMonsterDetail(ReviewMonsterDetailViewModel viewModel)
	{
		viewModel.ReloadReviewMonsterDetail.Action = ReloadReviewMonsterDetailHandler;
		viewModel.DetailChangeMonster.Action = DetailChangeMonsterHandler;
		viewModel.DetailBackHome.Action = DetailBackHomeHandler;
		viewModel.DetailSelectMonster.Action = DetailSelectMonsterHandler;
		viewModel.DetailToBattle.Action = DetailToBattleHandler;
		viewModel.DetailReloadSkins.Action = DetailReloadSkinsHandler;
		viewModel.CreateEffect.Action = CreateEffectHandler;
	}
    
	public virtual void ReloadReviewMonsterDetail( ReviewMonsterDetailViewModel viewModel)
    {
    }
    
	public virtual void DetailBackHome( ReviewMonsterDetailViewModel viewModel)
    {
    }
    
	public virtual void DetailSelectMonster( ReviewMonsterDetailViewModel viewModel)
    {
    }
    
	public virtual void DetailToBattle( ReviewMonsterDetailViewModel viewModel)
    {
    }
    
	public virtual void DetailReloadSkins( ReviewMonsterDetailViewModel viewModel)
    {
    }
    
	public virtual void ReloadReviewMonsterDetailHandler(ReloadReviewMonsterDetailCommand command)
	{
		ReloadReviewMonsterDetail(command.Sender as ReviewMonsterDetailViewModel);
	}

	public virtual void DetailChangeMonsterHandler(DetailChangeMonsterCommand command)
	{
		DetailChangeMonster(command.Sender as ReviewMonsterDetailViewModel, command.Argument);
	}

	public virtual void DetailBackHomeHandler(DetailBackHomeCommand command)
	{
		DetailBackHome(command.Sender as ReviewMonsterDetailViewModel);
	}

	public virtual void DetailSelectMonsterHandler(DetailSelectMonsterCommand command)
	{
		DetailSelectMonster(command.Sender as ReviewMonsterDetailViewModel);
	}

	public virtual void DetailToBattleHandler(DetailToBattleCommand command)
	{
		DetailToBattle(command.Sender as ReviewMonsterDetailViewModel);
	}

	public virtual void DetailReloadSkinsHandler(DetailReloadSkinsCommand command)
	{
		DetailReloadSkins(command.Sender as ReviewMonsterDetailViewModel);
	}

	public virtual void CreateEffectHandler(CreateEffectCommand command)
	{
		CreateEffect(command.Sender as ReviewMonsterDetailViewModel, command.Argument);
	}
    
	/// <summary>
	/// These two argument-taking virtuals are empty here, like the rest, so the bound commands do
	/// nothing until a subclass overrides them.
	/// </summary>
	public virtual void DetailChangeMonster( ReviewMonsterDetailViewModel viewModel,UserHero arg)
    {
    }
    
	public virtual void CreateEffect( ReviewMonsterDetailViewModel viewModel,GameResourceViewModel arg)
    {
    }
    
}
/// <summary>
/// Binds a single command, SelectThisMotion, to an empty virtual method.
/// </summary>
public class ReviewMotionControllerBase : uFrame.MVVM.Controller
{
	public ReviewMotionControllerBase()
	{

	}


	public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
	{
		base.Initialize(viewModel);
		InitializeReviewMotion((ReviewMotionViewModel)viewModel);
	}

	

	public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
	{
		return new ReviewMotionViewModel(string.Empty);
	}

	public virtual void InitializeReviewMotion(ReviewMotionViewModel viewModel)
	{
		viewModel.SelectThisMotion.Action = SelectThisMotionHandler;
	}
    
	public virtual void SelectThisMotion( ReviewMotionViewModel viewModel)
    {
    }
    
	public virtual void SelectThisMotionHandler(SelectThisMotionCommand command)
	{
		SelectThisMotion(command.Sender as ReviewMotionViewModel);
	}
    
}
public class ReviewHeroesController : ReviewHeroesControllerBase
{
	public ReviewHeroesController()
	{

	}

	#region Initialize

	public override void InitializeReviewHeroes(ReviewHeroesViewModel viewModel)
	{
		// Commands are bound first, so by the time the reload finishes and executes
		// OnLoadHeroesCompleted, that command already has its handler.
		base.InitializeReviewHeroes(viewModel);
		// Reloading during initialization fills the hero list as soon as the controller takes the
		// view model.
		ReloadReviewHeroes(viewModel);
	}

	#endregion

	#region Methods

	public override void ReloadReviewHeroes(ReviewHeroesViewModel viewModel)
	{
		base.ReloadReviewHeroes(viewModel);
		
		// The coroutine yields no useful values, so onNext is a no-op; only completion matters,
		// and it fires after the coroutine's last yield.
		Observable.FromCoroutine(() => LoadHeroAsync(viewModel)).Subscribe(i => { },
			() => {
				viewModel.ExecuteOnLoadHeroesCompleted();
			});
		
	}

	protected System.Collections.IEnumerator LoadHeroAsync(ReviewHeroesViewModel viewModel)
	{
		// Reads every MasterHero entry; each one becomes one icon, so the list length equals the
		// master hero count.
		var userHeroes = DataService<long, MasterData>.Instance.GetAll<MasterHero>();
		// Clearing first makes a reload replace the list rather than append. For example, with 3
		// master heroes, two reloads in a row still leave 3 entries.
		viewModel.HeroList.Clear();
		
		for (int i = 0; i < userHeroes.Count; ++i)
		{
			var iconData = new HeroIconData();
			iconData.DataType = HeroIconDataType.UserHero;
			// Builds the hero from the master id at minimum rarity, so the review list does not
			// depend on what the player owns.
			iconData.Hero = Service<TutorialService>.Instance.CreateUserHeroMinRarity(userHeroes[i].Id);
			// The deck flag is copied from the created hero rather than computed here.
			iconData.IsInDeck = iconData.Hero.IsInDeck;

			// Every icon starts Normal with an empty label; nothing in this loop varies them per
			// hero.
			iconData.IconStatus = HeroIconStatusType.Normal;
			iconData.Label = string.Empty;

			viewModel.HeroList.Add(iconData);
		}
		// The whole list is filled synchronously before this first yield. The two yields only
		// delay completion, and so OnLoadHeroesCompleted, by two frames.
		yield return null;

		yield return null;
	}

	#endregion

	#region Event handler

	public override void OnLoadHeroesCompleted(ReviewHeroesViewModel viewModel)
	{
		base.OnLoadHeroesCompleted(viewModel);
	}

	public override void OnClickHeroReview(ReviewHeroesViewModel viewModel, HeroIconViewModel arg)
	{
		base.OnClickHeroReview(viewModel, arg);
		Debug.Log("click hero");
		
		// The animation view model is created on the first click only and reused afterwards, so
		// later clicks just swap the hero it shows.
		if (viewModel.ReviewHero == null)
		{
			viewModel.ReviewHero = this.CreateViewModel<HeroAnimationViewModel>(null);
			// This flag is set only at creation, so it stays as set here for every later click.
			viewModel.ReviewHero.IsDisableSelfActive = true;
		}
		
		// The hero is assigned before ExecuteOnInitHeroIcon so that command runs against the newly
		// clicked hero.
		viewModel.ReviewHero.Hero = arg.Hero;
		viewModel.ReviewHero.ExecuteOnInitHeroIcon();
		viewModel.ReviewHero = viewModel.ReviewHero;
	}

	#endregion

}
