/*
 * Every list is filled by a coroutine that, on selection, marks only the picked entry and reports
 * it through a setter delegate. Heroes picked in the popup are written into the view model's
 * Heroes collection, and each pick reloads the skins on the field.
 */
using System;
using System.Collections;
using System.Linq;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Controller of the battle review screen: it lists the parallax layers, formations and buff
/// effects to try, puts the heroes picked in the hero popup on the field, and opens the other
/// review screens.
/// </summary>
public class ReviewBattleController : ReviewBattleControllerBase
{
    public override void InitializeReviewBattle(ReviewBattleViewModel viewModel)
    {
        base.InitializeReviewBattle(viewModel);

        viewModel.Scale = 1;
        // Starts loading the lists once the scale is set.
        viewModel.ExecuteInitBackgroundParallax();
    }

    /// <summary>
    /// Fills the background, ground, front ground, formation and effect lists; picking an entry
    /// makes it the current one of its list.
    /// </summary>
    public override void InitBackgroundParallax(ReviewBattleViewModel viewModel)
    {
        base.InitBackgroundParallax(viewModel);

        // The five loads run as separate coroutines whose frames interleave. Nothing here keeps
        // the returned subscriptions.
        Observable.FromCoroutine(() => LoadResources(viewModel.Backgrounds, ResourceSubTypeEnum.BATTLE_PARALLAX_BACKGROUND, m => viewModel.CurrentBackground = m)).Subscribe();
        Observable.FromCoroutine(() => LoadResources(viewModel.Grounds, ResourceSubTypeEnum.BATTLE_PARALLAX_GROUND, m => viewModel.CurrentGround = m)).Subscribe();
        Observable.FromCoroutine(() => LoadResources(viewModel.Frontgrounds, ResourceSubTypeEnum.BATTLE_PARALLAX_FRONTGROUND, m => viewModel.CurrentFrontground = m)).Subscribe();
        Observable.FromCoroutine(() => LoadResources(viewModel.Formations, ResourceSubTypeEnum.FORMATION, m => viewModel.CurrentFormation = m)).Subscribe();
        Observable.FromCoroutine(() => LoadResources(viewModel.Effects, ResourceSubTypeEnum.BUFF_EFFECT, m => viewModel.CurrentEffect = m)).Subscribe();
    }

    /// <summary>
    /// The picked hero replaces the one in the selected slot, or takes a new slot when the selected
    /// one is empty.
    /// </summary>
    public override void BattleSelectMonster(ReviewBattleViewModel viewModel)
    {
        base.BattleSelectMonster(viewModel);

        Publish(new OpenPopupCommand()
        {
            ContentType = typeof(PopupHeroesReviewViewModel),
            AfterShow = model =>
            {
                var content = (PopupHeroesReviewViewModel)model;
                // The handler is set anew each time the popup opens, replacing any earlier one. It
                // reads viewModel.CurrentHero when a hero is picked, not when the popup was
                // opened.
                content.OnSelectUserHero = hero =>
                {
                    if (hero == null)
                    {
                        return;
                    }
                    var current = viewModel.CurrentHero;
                    if (current == null)
                    {
                        current = CreateViewModel<HeroAnimationViewModel>();
                        current.Hero = hero;
                        viewModel.Heroes.Add(current);
                        // The new entry becomes current by its index, which is the last one. For
                        // example, with 3 heroes already listed, Current becomes 3.
                        viewModel.Current = viewModel.Heroes.Count - 1;
                    }
                    else
                    {
                        current.Hero = hero;
                    }
                    // The animation loads for the picked hero before every skin on the field is
                    // reloaded.
                    current.ExecuteOnLoadAnimation(hero);
                    viewModel.ExecuteBattleReloadSkins();
                };
            }
        });
    }

    public override void BattleBackHome(ReviewBattleViewModel viewModel)
    {
        base.BattleBackHome(viewModel);
        Publish(new OpenScreenCommand() { ContentType = typeof(ReviewHomeViewModel) });
    }

    public override void BattleToDetail(ReviewBattleViewModel viewModel)
    {
        base.BattleToDetail(viewModel);
        Publish(new OpenScreenCommand() { ContentType = typeof(ReviewMonsterDetailViewModel) });
    }

    private IEnumerator LoadResources(ModelCollection<GameResourceViewModel> list, ResourceSubTypeEnum subType, Action<GameResourceViewModel> select)
    {
        // The list is cleared only after the current frame ends, and entries are then added one
        // frame apart.
        yield return new WaitForEndOfFrame();

        list.Clear();
        // All master resources are scanned on each load, matching the sub type exactly.
        var resources = DataService<long, MasterData>.Instance.GetAll<MasterResource>().Where(x => x.ResourceSubType == subType).ToList();
        foreach (var resource in resources)
        {
            var model = CreateViewModel<GameResourceViewModel>();
            model.Resource = resource;
            // Selection compares entries by reference. If Sender is not a GameResourceViewModel,
            // picked is null, every entry is deselected and select receives null.
            model.SelectThisResource.Subscribe(com =>
            {
                var picked = com.Sender as GameResourceViewModel;
                foreach (var item in list)
                {
                    item.IsSelect = item == picked;
                }
                select(picked);
            });
            list.Add(model);
            yield return new WaitForEndOfFrame();
        }
    }
}
