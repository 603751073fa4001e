/*
 * Drives the screen showing another player's heroes: it builds a hero-animation view model at
 * start, tracks which icon in the hero box is selected, and rebuilds the equipment and skill lists
 * for the current hero. When the hero box finishes loading, a coroutine refreshes it and selects a
 * default hero over several frames before the waiting popup is closed. Clicks go through
 * OnClickHeroInBox, which sets CurHero and keeps a copy of the previously selected icon so its
 * highlight can be cleared on the next pick.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.Kernel;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM.Services;
using System.Linq;
using System;
using UniRx;


public class FriendHeroScreenController : FriendHeroScreenControllerBase
{
    /// <summary>
    /// Detached copy of the most recently selected icon that shares its Data; reset when the box
    /// model is initialized and used only to return the previous selection to Normal.
    /// </summary>
    private HeroIconViewModel _lastHeroIcon;

    public override void OnStart(FriendHeroScreenViewModel viewModel)
    {
        base.OnStart(viewModel);
        viewModel.HeroAnim = this.CreateViewModel<HeroAnimationViewModel>();
    }

    private void OnLoadMainHeroComplete(FriendHeroScreenViewModel viewModel, HeroAnimationViewModel heroAnimationViewModel)
    {
    }

    public override void LoadAnim(FriendHeroScreenViewModel viewModel)
    {
        base.LoadAnim(viewModel);
        // HeroAnim is created in OnStart; if LoadAnim runs earlier, nothing is animated.
        if (viewModel.HeroAnim != null)
        {
            viewModel.HeroAnim.Hero = viewModel.CurHero;
            viewModel.HeroAnim.ExecuteOnLoadAnimation(viewModel.CurHero);
        }
    }

    public override void OnInitBoxModel(HeroBoxContainerViewModel viewModel)
    {
        base.OnInitBoxModel(viewModel);
        var friendHeroView = (FriendHeroScreenViewModel) viewModel;
        // Clearing CurHero and the remembered icon makes the next click count as a new selection,
        // whatever hero it names.
        friendHeroView.CurHero = null;
        _lastHeroIcon = null;
    }

    public override void OnLoadHeroComplete(HeroBoxContainerViewModel viewModel)
    {
        base.OnLoadHeroComplete(viewModel);

        var friendHeroView = (FriendHeroScreenViewModel) viewModel;
        // The waiting popup is closed after the refresh coroutine completes, or straight away when
        // there is no hero box to refresh.
        if (friendHeroView.HeroBox != null)
        {
            Observable.FromCoroutine(() =>
                LoadHeroCompleteAsyn(viewModel))
                .Subscribe(_ =>
                {
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                });
        }
        else
        {
            uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
        }
    }

    private IEnumerator LoadHeroCompleteAsyn(HeroBoxContainerViewModel viewModel)
    {
        // One frame passes before the box is refreshed, then two more before the default hero is
        // selected.
        yield return null;
        viewModel.HeroBox.ExecuteOnRefreshHero();
        yield return null;
        yield return null;

        viewModel.HeroBox.ExecuteOnSelectDefaultHero();

    }
    public override void OnClickHeroInBox(HeroBoxContainerViewModel viewModel, HeroIconViewModel heroIcon)
    {
        var friendHeroView = (FriendHeroScreenViewModel) viewModel;
        var hero = heroIcon.Hero;
        // Clicking the hero already shown does nothing: with CurHero Id 7, a click on Id 7 is
        // ignored, while a click on Id 9 or any click with no CurHero switches the selection.
        if (friendHeroView.CurHero == null || friendHeroView.CurHero.Id != hero.Id)
        {
            if (_lastHeroIcon != null)
            {
                // The previous icon's Data goes back to Normal, and so does the view model Data
                // points to, if it points to one.
                _lastHeroIcon.Data.IconStatus = HeroIconStatusType.Normal;

                if (_lastHeroIcon.Data.ViewModel != null)
                    _lastHeroIcon.Data.ViewModel.IconStatus = _lastHeroIcon.Data.IconStatus;
            }

            heroIcon.IconStatus = HeroIconStatusType.Selected;

            // The clone's Data is reattached to the clicked icon's Data object so the next
            // selection resets that shared Data; the clone's own status is set to Normal.
            _lastHeroIcon = heroIcon.Clone(true);
            _lastHeroIcon.Data = heroIcon.Data;
            _lastHeroIcon.IconStatus = HeroIconStatusType.Normal;

            friendHeroView.CurHero = hero;
        }
    }

    public override void LoadListHeroEquip(FriendHeroScreenViewModel viewModel)
    {
        base.LoadListHeroEquip(viewModel);
        viewModel.ListHeroEquip.Clear();
        // The list is rebuilt from scratch with one new view model per equip; CurHero's equips are
        // read without a null check, so CurHero must be set.
        foreach (UserHeroEquip equip in viewModel.CurHero.HeroEquips)
        {
            var equipViewModel = this.CreateViewModel<HeroEquipViewModel>();
            equipViewModel.UserHeroEquip = equip;
            viewModel.ListHeroEquip.Add(equipViewModel);
        }
    }

    /// <summary>
    /// Collects every active skill except the Atk1 type, then the first passive skill if any,
    /// removes duplicates, and maps the result onto a pool of skill view models that only grows.
    /// </summary>
    public override void LoadListSkill(FriendHeroScreenViewModel viewModel)
    {
        base.LoadListSkill(viewModel);

        var listSkill = new List<MasterSkillBase>();
        var hero = viewModel.CurHero;
        var heroAttr = hero.HeroAttr;

        //Get all active skills except basic skill;
        foreach (var skill in heroAttr.ListSkillActive)
        {
            if (skill.SkillType != SkillType.Atk1)
            {
                listSkill.Add(skill);
            }
        }

        //Get first passive skill;
        var passiveSkill = heroAttr.ListSkillPassive.FirstOrDefault();
        // FirstOrDefault yields null for an empty passive list, so no passive entry is added then.
        if (passiveSkill != null)
        {
            listSkill.Add(passiveSkill);
        }

        // Distinct uses the skill type's default equality and keeps the order of first appearance.
        var distinctSkillList = listSkill.Distinct().ToList();

        // Init UI;
        if ((viewModel.ListSkill.Count == 0
            || viewModel.ListSkill.Count < distinctSkillList.Count))
        {
            // Only missing slots are created: with 2 existing view models and 4 skills, indexes 2
            // and 3 are added.
            for (int i = viewModel.ListSkill.Count; i < distinctSkillList.Count; i++)
            {
                var skill = distinctSkillList[i];
                var skillViewModel = this.CreateViewModel<SkillViewModel>();
                skillViewModel.HeroType = viewModel.CurHero.Master.Type;
                // SkillId is left unset here; the loop below compares it with each skill's Id to
                // decide whether to fill and initialise the slot.
                skillViewModel.IsPassiveSkill = false;
                skillViewModel.IconId = skill.IconId;                
                skillViewModel.SkillDesc = skill.Description;
                skillViewModel.SkillName = skill.Name;
                skillViewModel.SkillCD = skill.Cooldown;
                viewModel.ListSkill.Add(skillViewModel);
            }
        }

        for (int i = 0; i < viewModel.ListSkill.Count; i++)
        {
            var skillViewModel = viewModel.ListSkill[i];
            // Surplus slots are hidden, not removed: a pool of 4 with 3 skills hides index 3.
            if (i > distinctSkillList.Count - 1)
            {
                skillViewModel.Visible = false;
            }
            else
            {
                skillViewModel.Visible = true;
                var skill = distinctSkillList[i];
                // A slot already holding the same skill Id is left unchanged, so
                // ExecuteOnInitSkill is not repeated.
                if (skill.Id != skillViewModel.SkillId)
                {
                    skillViewModel.SkillId = skill.Id;
                    skillViewModel.IconId = skill.IconId;                    
                    skillViewModel.SkillName = skill.Name;
                    skillViewModel.SkillDesc = skill.Description;
                    skillViewModel.HeroType = viewModel.CurHero.Master.Type;
                    skillViewModel.ExecuteOnInitSkill();
                }
            }
        }
    }
}
