/*
 * Runs a review popup that lists every master hero or every master enemy as icons, lets the user
 * select one, and starts a review battle with it. LoadAllHero clears any prior selection and wires
 * box clicks through OnChangeHeroInBox and OnClickHeroInBox. LoadComponents then creates the hero
 * box and starts the loader coroutine chosen by IsTestHero. PlayReview hands the selected icon's
 * hero or enemy to BattleManager and plays the review. CurrentHero is the single selection these
 * methods share.
 */
using com.lanbeto.aya2.flatbuffers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using Debug = UnityEngine.Debug;


public class PopupHeroesReviewController : PopupHeroesReviewControllerBase
{
    public override void InitializePopupHeroesReview(PopupHeroesReviewViewModel viewModel)
    {
        base.InitializePopupHeroesReview(viewModel);
    }

    IEnumerator LoadComponents(PopupHeroesReviewViewModel viewModel)

    {
        HeroBoxViewModel heroBox = CreateViewModel<HeroBoxViewModel>();
        viewModel.HeroBox = heroBox;
        // The box's load-complete event is routed to OnLoadHeroComplete, which only logs.
        heroBox.OnLoadHeroComplete.Subscribe((command) => { OnLoadHeroComplete(viewModel); });
        if (viewModel.IsTestHero)
        {
            // The loader runs as a separate coroutine and is not yielded on, so LoadComponents
            // ends after one frame while loading may still be running.
            MainThreadDispatcher.StartCoroutine(LoadHeroAsync(heroBox));
        }
        else
        {
            MainThreadDispatcher.StartCoroutine(LoadEnemyAsync(heroBox));
        }

        yield return null;
    }

    IEnumerator LoadHeroAsync(HeroBoxViewModel viewModel)
    {
        // currentIndex counts masters and becomes each icon's Index; i counts icons created and
        // becomes each hero's Id, starting at 1.
        int currentIndex = 0;
        List<MasterHero> masterHeroes = DataService<long, MasterData>.Instance.GetAll<MasterHero>();
        int i = 1;

        foreach (var master in masterHeroes)
        {
            foreach (long attr in master.Stats)
            {
                UserHero hero = new UserHero();
                hero.Level = 1;
                hero.Id = i;
                hero.MasterId = master.Id;
                var heroStatBase = DataService<long, MasterData>.Instance.Get<MasterHeroStat>(attr);
                hero.Rarity = heroStatBase.Rarity;
                i = i + 1;
                HeroEnemyIconViewModel itemModel = CreateViewModel<HeroEnemyIconViewModel>();
                HeroIconViewModel itemModelOut = CreateViewModel<HeroIconViewModel>();
                itemModelOut.Hero = hero;
                itemModelOut.Index = currentIndex;
                itemModelOut.OnClickHeroIcon.Subscribe((command) =>
                {
                    viewModel.ExecuteOnClickHeroInBox(command.Sender as HeroIconViewModel);
                });
                itemModelOut.DataType = HeroIconDataType.MasterHero;
                itemModelOut.ExecuteOnInitHeroIcon();
                // Leaving the inner loop after its first stat gives each master at most one icon,
                // whose rarity comes from that first stat.
                break;
            }
            // Yields once per master, then increments. Example: masters A with stats [10, 11], B
            // with none and C with [20] give A Id 1 and Index 0, no icon for B, and C Id 2 and
            // Index 2.
            yield return currentIndex++;
        }

        // The final yield returns the number of masters scanned.
        yield return currentIndex;
    }

    IEnumerator LoadEnemyAsync(HeroBoxViewModel viewModel)
    {
        int currentIndex = 0;
        // Mirrors LoadHeroAsync over MasterEnemy and MasterEnemyStat, putting a HeroEnemy on an
        // enemy icon view model instead of a UserHero on a hero icon.
        List<MasterEnemy> masterHeroes = DataService<long, MasterData>.Instance.GetAll<MasterEnemy>();
        int i = 1;

        foreach (var master in masterHeroes)
        {
            foreach (long attr in master.Stats)
            {
                HeroEnemy hero = new HeroEnemy();
                hero.Level = 1;
                hero.Id = i;
                hero.MasterId = master.Id;
                var enemyStatBase = DataService<long, MasterData>.Instance.Get<MasterEnemyStat>(attr);
                hero.Rarity = enemyStatBase.Rarity;
                i = i + 1;
                HeroEnemyIconViewModel itemModelOut = CreateViewModel<HeroEnemyIconViewModel>();
                itemModelOut.HeroEnemy = hero;
                itemModelOut.Index = currentIndex;
                itemModelOut.OnClickHeroIcon.Subscribe((command) =>
                {
                    viewModel.ExecuteOnClickHeroInBox(command.Sender as HeroIconViewModel);
                });
                itemModelOut.DataType = HeroIconDataType.MasterHero;
                itemModelOut.ExecuteOnInitHeroIcon();
                break;
            }
            yield return currentIndex++;
        }

        yield return currentIndex;
    }

    void LoadComponentsComplete()
    {
        Debug.Log("LoadComponentsComplete");
    }

    void OnLoadHeroComplete(PopupHeroesReviewViewModel viewModel)
    {
        Debug.Log("OnLoadHeroComplete in overlimit ");
    }

    void OnChangeHeroInBox(PopupHeroesReviewViewModel viewModel, HeroBoxViewModel heroBoxViewModel)
    {
        // Clicks with a null argument are dropped, so a click never clears the selection.
        heroBoxViewModel.OnClickHeroInBox
            .Where((command) => command.Argument != null)
            .Subscribe((command) => { OnClickHeroInBox(viewModel, command.Argument); });
    }

    void OnClickHeroInBox(PopupHeroesReviewViewModel viewModel, HeroIconViewModel heroIcon)
    {
        // Only one icon is selected at a time: the previous one goes back to Normal before the new
        // one is marked Selected.
        if (viewModel.CurrentHero != null)
        {
            viewModel.CurrentHero.IconStatus = HeroIconStatusType.Normal;
        }
        viewModel.CurrentHero = heroIcon;
        viewModel.CurrentHero.IconStatus = HeroIconStatusType.Selected;
    }

    public override void ClosePopupHeroesReview(PopupHeroesReviewViewModel viewModel)
    {
        base.ClosePopupHeroesReview(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand()
        {
            ContentType = typeof(PopupHeroesReviewViewModel)
        });
    }

    public override void PlayReview(PopupHeroesReviewViewModel viewModel)
    {
        base.PlayReview(viewModel);
        // With nothing selected, nothing happens, not even the waiting popup.
        if (viewModel.CurrentHero == null)
        {
            return;
        }
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        if (viewModel.IsTestHero)
        {
            BattleManager.Instance.InputBattleReview(viewModel.CurrentHero.Hero, PreviousSceneForReviewWhenGoBattle.SceneHome);
        }
        else
        {
            // For enemy reviews CurrentHero must be a HeroEnemyIconViewModel, which the icons
            // built by LoadEnemyAsync are.
            BattleManager.Instance.InputBattleReview(((HeroEnemyIconViewModel)viewModel.CurrentHero).HeroEnemy, PreviousSceneForReviewWhenGoBattle.SceneHome);
        }
        // The waiting popup closes as soon as the input call returns, before PlayBattleReview
        // runs.
        uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        BattleManager.Instance.PlayBattleReview();
    }

    public override void LoadAllHero(PopupHeroesReviewViewModel viewModel)
    {
        base.LoadAllHero(viewModel);
        // Clears both the single selection and every icon in HeroesAreSelected, so a reload starts
        // with nothing selected.
        if (viewModel.CurrentHero != null)
        {
            viewModel.CurrentHero.IconStatus = HeroIconStatusType.Normal;
            viewModel.CurrentHero = null;
        }
        foreach (HeroIconViewModel model in viewModel.HeroesAreSelected)
        {
            model.IconStatus = HeroIconStatusType.Normal;
        }
        viewModel.HeroesAreSelected.Clear();
        // This subscription is made before LoadComponents assigns a new box, so that box's clicks
        // reach OnClickHeroInBox.
        viewModel.HeroBoxProperty.Where((heroBox) => heroBox != null)
            .Subscribe((heroBox) =>
            {
                OnChangeHeroInBox(viewModel, heroBox);
            });
        // LoadComponentsComplete, which only logs, runs when the LoadComponents coroutine ends,
        // not when the loader coroutine it started ends.
        Observable.FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe((i) => { }, LoadComponentsComplete);
    }
}
