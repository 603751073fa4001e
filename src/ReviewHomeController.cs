/*
 * Sets up the review home screen, fills its motion list a frame late and selects the first motion,
 * and lets the user place heroes into slots through a popup. The popup callback writes into the
 * current hero slot or appends a new one, then loads the hero's animation and reloads skins. Each
 * navigation command only publishes an OpenScreenCommand for another review screen. Motion
 * selection is kept as IsSelect flags across Motions plus CurrentMotion.
 */
using System.Collections;
using UniRx;
using uFrame.MVVM;
using UnityEngine;

/// <summary>
/// Controller of the review home screen: it fills the motion list, adds the heroes picked in the
/// hero popup to the slots, and opens the other review screens.
/// </summary>
public class ReviewHomeController : ReviewHomeControllerBase
{
    public override void InitializeReviewHome(ReviewHomeViewModel viewModel)
    {
        base.InitializeReviewHome(viewModel);

        viewModel.Scale = 1;
        viewModel.IsShowHeroes = true;

        // The completion callback runs only after LoadMotions ends, so Motions is already filled;
        // an empty list leaves CurrentMotion unset.
        Observable.FromCoroutine(() => LoadMotions(viewModel)).Subscribe(i => { }, () =>
        {
            if (viewModel.Motions.Count > 0)
            {
                OnSelectMotion(viewModel, viewModel.Motions[0]);
            }
        });
    }

    /// <summary>
    /// Hides the heroes while the hero popup is open; the picked hero goes into the selected slot,
    /// replacing the hero shown there, or into a new slot when the selected one is empty.
    /// </summary>
    public override void ReviewSelectMonster(ReviewHomeViewModel viewModel)
    {
        base.ReviewSelectMonster(viewModel);

        viewModel.IsShowHeroes = false;

        var ev = new OpenPopupCommand()
        {
            ContentType = typeof(PopupHeroesReviewViewModel),
            AfterShow = model =>
            {
                var content = (PopupHeroesReviewViewModel)model;
                content.OnSelectUserHero = hero =>
                {
                    // A null pick returns without showing the heroes again; the AfterClose handler
                    // restores IsShowHeroes when the popup closes.
                    if (hero == null)
                    {
                        return;
                    }
                    viewModel.IsShowHeroes = true;
                    var current = viewModel.CurrentHero;
                    // No current hero means a new slot is appended and Current points at it, e.g.
                    // with two heroes the new one is at index 2.
                    if (current == null)
                    {
                        current = CreateViewModel<HeroAnimationViewModel>();
                        current.Hero = hero;
                        viewModel.Heroes.Add(current);
                        viewModel.Current = viewModel.Heroes.Count - 1;
                    }
                    else
                    {
                        current.Hero = hero;
                    }
                    // The animation is loaded for the new hero before skins are reloaded, so the
                    // reload sees the hero just placed.
                    current.ExecuteOnLoadAnimation(hero);
                    viewModel.ExecuteReviewReloadSkins();
                };
            },
            AfterClose = vm =>
            {
                viewModel.IsShowHeroes = true;
            }
        };

        Publish(ev);
    }

    public override void ReviewToMonsterDetail(ReviewHomeViewModel viewModel)
    {
        base.ReviewToMonsterDetail(viewModel);
        Publish(new OpenScreenCommand() { ContentType = typeof(ReviewMonsterDetailViewModel) });
    }

    public override void ReviewToCommonEffect(ReviewHomeViewModel viewModel)
    {
        base.ReviewToCommonEffect(viewModel);
        Publish(new OpenScreenCommand() { ContentType = typeof(ReviewCommonEffectViewModel) });
    }

    public override void ReviewToBattle(ReviewHomeViewModel viewModel)
    {
        base.ReviewToBattle(viewModel);
        Publish(new OpenScreenCommand() { ContentType = typeof(ReviewBattleViewModel) });
    }

    private IEnumerator LoadMotions(ReviewHomeViewModel viewModel)
    {
        yield return new WaitForEndOfFrame();

        viewModel.Motions.Clear();
        // One view model per motion name; each subscribes so that clicking it runs the same
        // selection as the initial pick.
        foreach (var motion in ReviewMonsterDetailController.Motions)
        {
            var vm = CreateViewModel<ReviewMotionViewModel>();
            vm.Name = motion;
            vm.SelectThisMotion.Subscribe(com =>
            {
                OnSelectMotion(viewModel, com.Sender as ReviewMotionViewModel);
            });
            viewModel.Motions.Add(vm);
        }

        // The trailing wait ends the coroutine a frame after the list is built, so the first
        // motion is selected a frame later.
        yield return new WaitForEndOfFrame();
    }

    private void OnSelectMotion(ReviewHomeViewModel viewModel, ReviewMotionViewModel model)
    {
        foreach (var m in viewModel.Motions)
        {
            // Motions are matched by Name, so two entries with the same name would both be marked
            // selected.
            m.IsSelect = m.Name.Equals(model.Name);
        }
        viewModel.CurrentMotion = model;
    }
}
