/*
 * Drives the monster detail review screen. Initialization sets default scale, motion and display
 * flags, attaches a new hero animation view model, and starts two coroutines: one fills the buff
 * effect list, the other fills the motion list and then selects its first motion. The selection
 * handlers flag the list entries that match the chosen one and record the choice on the view
 * model. Navigation commands publish screen or popup commands. A hero picked in the popup flows
 * through DetailChangeMonster into the shared hero animation view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;


public class ReviewMonsterDetailController : ReviewMonsterDetailControllerBase
{
    /// <summary>
    /// Fixed motion names in display order. LoadMotions builds one selectable entry per name, 14 in
    /// all, and the first, "idle", becomes the initial selection.
    /// </summary>
    public static List<string> Motions = new List<string>()
    {
        "idle", "walk", "stun", "damaged", "atk1", "atk2", "skill1", "skill2", "skill3", "skill4", "skill5", "death", "cheer",
        "appear"
    };

    public override void InitializeReviewMonsterDetail(ReviewMonsterDetailViewModel viewModel)
    {
        base.InitializeReviewMonsterDetail(viewModel);

        // Defaults: unit scale and motion scale, heroes shown, and motions looping.
        viewModel.Scale = 1;
        viewModel.MotionScale = 1;
        viewModel.IsShowHeroes = true;
        viewModel.IsLoopMotion = true;

        // The hero animation view model is created only here. DetailChangeMonster reuses it and
        // does nothing if it is missing.
        HeroAnimationViewModel heroAni = CreateViewModel<HeroAnimationViewModel>();
        viewModel.Hero = heroAni;

        Observable.FromCoroutine(() => LoadBuffEffectComponents(viewModel))
            .Subscribe(i =>
            {
                
            }, () =>
            {
                
            });

        // This completion callback runs after LoadMotions has filled Motions. If the list is
        // empty, nothing is selected.
        Observable.FromCoroutine(() => LoadMotions(viewModel))
            .Subscribe(i =>
            {

            }, () =>
            {
                if (viewModel.Motions.Count > 0)
                {
                    OnSelectMotion(viewModel, viewModel.Motions[0]);
                }
            });
    }

    public override void DetailSelectMonster(ReviewMonsterDetailViewModel viewModel)
    {
        base.DetailSelectMonster(viewModel);

        // Heroes stay hidden while the popup is open. They are shown again when a hero is picked
        // or the popup closes.
        viewModel.IsShowHeroes = false;

        var ev = new OpenPopupCommand()
        {
            ContentType = typeof(PopupHeroesReviewViewModel),
            AfterShow = model =>
            {
                var content = (PopupHeroesReviewViewModel) model;

                content.OnSelectUserHero = hero =>
                {
                    // A null pick leaves the current hero and skins unchanged.
                    if (hero != null)
                    {
                        viewModel.IsShowHeroes = true;
                        viewModel.ExecuteDetailChangeMonster(hero);
                        viewModel.ExecuteDetailReloadSkins();
                    }
                };
            },
            AfterClose = vm =>
            {
                viewModel.IsShowHeroes = true;
            }
        };

        Publish(ev);
    }

    public override void DetailReloadSkins(ReviewMonsterDetailViewModel viewModel)
    {
        base.DetailReloadSkins(viewModel);


    }

    public override void DetailBackHome(ReviewMonsterDetailViewModel viewModel)
    {
        base.DetailBackHome(viewModel);

        var ev = new OpenScreenCommand()
        {
            ContentType = typeof(ReviewHomeViewModel)
        };

        Publish(ev);
    }

    public override void DetailToBattle(ReviewMonsterDetailViewModel viewModel)
    {
        base.DetailToBattle(viewModel);

        var ev = new OpenScreenCommand()
        {
            ContentType = typeof(ReviewBattleViewModel)
        };

        Publish(ev);
    }

    public override void DetailChangeMonster(ReviewMonsterDetailViewModel viewModel, UserHero arg)
    {
        base.DetailChangeMonster(viewModel, arg);

        // Null heroes are ignored. Otherwise the animation view model takes the hero and loads its
        // animation, and then the skins are reloaded.
        if (arg != null)
        {
            var ani = viewModel.Hero;

            if (ani != null)
            {
                ani.Hero = arg;
                ani.ExecuteOnLoadAnimation(arg);

                viewModel.ExecuteDetailReloadSkins();
            }
        }
    }

    private IEnumerator LoadBuffEffectComponents(ReviewMonsterDetailViewModel viewModel)
    {
        yield return new WaitForEndOfFrame();

        // The match is on a substring of the subtype name, so every subtype whose name contains
        // the buff effect name is included.
        var ress = DataService<long, MasterData>.Instance.GetAll<MasterResource>().Where(x => x.ResourceSubType.ToString().Contains(ResourceSubTypeEnum.BUFF_EFFECT.ToString())).ToList();

        foreach (var resource in ress)
        {
            var model = CreateViewModel<GameResourceViewModel>();
            model.Resource = resource;

            // Each entry reports its own selection, and the sender is cast back to find out which
            // effect was chosen.
            model.SelectThisResource.Subscribe(com =>
            {
                OnSelectEffect(viewModel, com.Sender as GameResourceViewModel);
            });

            viewModel.BuffEffects.Add(model);

            // Waiting one frame per resource spreads view model creation across frames instead of
            // doing it all at once.
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForEndOfFrame();
    }

    private IEnumerator LoadMotions(ReviewMonsterDetailViewModel viewModel)
    {
        yield return new WaitForEndOfFrame();

        // Clearing first keeps a repeated load from duplicating entries.
        viewModel.Motions.Clear();

        foreach (var motion in Motions)
        {
            var vm = CreateViewModel<ReviewMotionViewModel>();
            vm.Name = motion;

            vm.SelectThisMotion.Subscribe(com =>
            {
                OnSelectMotion(viewModel, com.Sender as ReviewMotionViewModel);
            });

            viewModel.Motions.Add(vm);
        }

        yield return new WaitForEndOfFrame();
    }

    private void OnSelectMotion(ReviewMonsterDetailViewModel viewModel, ReviewMotionViewModel model)
    {
        foreach (var m in viewModel.Motions)
        {
            // Selection goes by name, so every entry that shares the chosen name is flagged and
            // all others are cleared.
            m.IsSelect = m.Name.Equals(model.Name);
        }

        viewModel.CurrentMotion = model;
    }

    private void OnClickSkinItem(ReviewMonsterDetailViewModel viewModel, HeroSkinItemViewModel item)
    {
        foreach (var skin in viewModel.Skins)
        {
            // The clicked skin becomes selected and Equipped, and every other skin becomes UnLock.
            skin.IsSelect = (skin == item);
            skin.Status = skin == item ? EquipInHeroType.Equipped : EquipInHeroType.UnLock;
        }

        viewModel.CurrentSkin = item;
    }

    private void OnSelectEffect(ReviewMonsterDetailViewModel viewModel, GameResourceViewModel model)
    {
        foreach (var buff in viewModel.BuffEffects)
        {
            // Entries are matched by resource id, and then the view model is asked to create the
            // chosen effect.
            buff.IsSelect = buff.Resource.Id.Equals(model.Resource.Id);
        }

        viewModel.ExecuteCreateEffect(model);
    }
}
