/*
 * Drives the hero detail popup. On init it fills an animation view model for the shown hero and
 * picks owned or master data by looking the hero up in local user data. It then builds the skill
 * rows directly and the equipment rows through a coroutine spread across frames. The lock, leader
 * and deck-removal actions call the hero, user-info and deck services. Their success callbacks
 * copy the new state onto the animation model, the popup and the referenced icon, then end in
 * CheckCallbackRoot, which fires the one-shot change callback and syncs the hero box icon.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.Attributes;
using uFrame.MVVM;using uFrame.MVVM.ViewModels;

using uFrame.Kernel;

[uFrameController]
public partial class PopupHeroDetailController : PopupHeroDetailControllerBase
{
    /// <summary>
    /// Runs the base init first; without a UserHero nothing is built. An existing HeroAnim is
    /// reused, so repeated inits keep a single animation model.
    /// </summary>
    public override void InitPopupCommon(PopupHeroDetailViewModel viewModel, InitPopupCommonCommand arg)
    {
        base.InitPopupCommon(viewModel, arg);
        if (viewModel.UserHero == null)
        {
            return;
        }
        if (viewModel.HeroAnim == null)
        {
            viewModel.HeroAnim = this.CreateViewModel<HeroAnimationViewModel>();
        }
        viewModel.HeroAnim.Hero = viewModel.UserHero;
        // A hero found in the local user data is owned (UserHero); otherwise it is treated as
        // MasterHero, which also skips equipment loading below.
        var userHero = (DataService<Int64, UserData>.Instance).Get<UserHero>(viewModel.UserHero.Id);
        viewModel.HeroAnim.DataType = userHero != null ? HeroIconDataType.UserHero : HeroIconDataType.MasterHero;
        // The icon is initialized only after Hero and DataType are set, so it starts with the
        // chosen data type.
        viewModel.HeroAnim.ExecuteOnInitHeroIcon();
        viewModel.HeroAnim = viewModel.HeroAnim;
        viewModel.CharacterVoice = viewModel.UserHero.MasterHero.CharacterVoice;
        // The lock button starts from the lock flag stored on the hero data.
        viewModel.IsLockButton = viewModel.HeroAnim.Hero.IsLock;
        if (viewModel.HeroAnim.DataType == HeroIconDataType.UserHero)
        {
            // Only owned heroes load equipment. FromCoroutine is cold, so the empty Subscribe is
            // what starts the coroutine, which creates the rows over several frames.
            Observable.FromCoroutine(() => LoadEquipAsyn(viewModel), false).Subscribe(_ => { });
        }
        // Skills load synchronously, so they can be ready before any equipment row exists.
        LoadSkillAsyn(viewModel);
    }

    public override void OnShowCV(PopupHeroDetailViewModel viewModel)
    {
        base.OnShowCV(viewModel);
        if (viewModel.UserHero == null)
        {
            return;
        }
    }

    /// <summary>
    /// Loads the hero and the scene to return to into the battle manager while a waiting popup is
    /// shown, closes it, then starts playback of the review.
    /// </summary>
    public override void OnReviewHero(PopupHeroDetailViewModel viewModel)
    {
        base.OnReviewHero(viewModel);

        if (viewModel.UserHero == null)
        {
            return;
        }

        // open wait
        Publish(new OpenWaitingPopupCommand());
        BattleManager.Instance.InputBattleReview(viewModel.UserHero, viewModel.PreviousScene);
        Publish(new CloseWaitingPopupCommand());

        BattleManager.Instance.PlayBattleReview();
    }

    /// <summary>
    /// Khóa hero
    /// </summary>
    /// <param name="viewModel"></param>
    /// <param name="arg"></param>
    public override void LockHero(PopupHeroDetailViewModel viewModel, LockHeroCommand arg)
    {
        // Unlocking asks for confirmation first, while locking goes straight to the service. Both
        // paths run the same success body.
        base.LockHero(viewModel, arg);
        if (!ValidateHero(viewModel))
        {
            return;
        }
        if (!arg.IsLock)
        {
            // mở khóa cảnh báo
            Publish(new OpenConfirmPopupCommand()
            {
                Title = Localize.Get("Hero_Detail_Warning_Unlock_Title"),
                Content = Localize.Get("Hero_Detail_Warning_Unlock_Content"),
                TextYes = Localize.Get("Hero_Detail_Warning_Unlock_Yes"),
                TextNo = Localize.Get("Hero_Detail_Warning_Unlock_No"),
                CallbackYes = () =>
                {
                    Service<HeroService>.Instance.OnLockUserHero(viewModel.HeroAnim.Hero, arg.IsLock, 
                        () =>
                        {
                            // Checked again inside the callback because HeroAnim may have lost its
                            // hero by the time the service answers.
                            if (!ValidateHero(viewModel))
                            {
                                return;
                            }
                            // The flag is written to the animation model, its hero data, the
                            // button and the box icon, so every view shows the same lock state.
                            viewModel.HeroAnim.IsLock = arg.IsLock;
                            viewModel.HeroAnim.Hero.IsLock = arg.IsLock;
                            viewModel.IsLockButton = arg.IsLock;
                            if (viewModel.RefIcon != null)
                            {
                                viewModel.RefIcon.IsLock = arg.IsLock;
                            }
                            CheckCallbackRoot(viewModel);
                        });
                }
            });
        }
        else
        {
            Service<HeroService>.Instance.OnLockUserHero(viewModel.HeroAnim.Hero, arg.IsLock, 
                () =>
                {
                    if (!ValidateHero(viewModel))
                    {
                        return;
                    }
                    viewModel.HeroAnim.IsLock = arg.IsLock;
                    viewModel.HeroAnim.Hero.IsLock = arg.IsLock;
                    viewModel.IsLockButton = arg.IsLock;
                    if (viewModel.RefIcon != null)
                    {
                        viewModel.RefIcon.IsLock = arg.IsLock;
                    }
                    CheckCallbackRoot(viewModel);
                });
        }

    }

    /// <summary>
    /// Change leader
    /// </summary>
    /// <param name="viewModel"></param>
    /// <param name="arg"></param>
    public override void ChangeLeader(PopupHeroDetailViewModel viewModel, ChangeLeaderCommand arg)
    {
        // Fetches the current leader first. If the shown hero is someone else, the change
        // confirmation opens on top of this popup (KeepPrevious). Otherwise a retry popup explains
        // that the hero already leads and quotes its leader skill.
        base.ChangeLeader(viewModel, arg);
        if (!ValidateHero(viewModel))
        {
            return;
        }

        // Lấy dữ liệu leader hiện tại
        Service<UserInfoService>.Instance.GetMyLeader(
            (leader) =>
            {
                if (leader.Id != viewModel.HeroAnim.Hero.Id)
                {
                    Publish(new OpenPopupCommand()
                    {
                        ContentType = typeof(ChangeLeaderViewModel),
                        OnCreatedViewModel = (model) =>
                        {
                            ConfirmChangeLeader(viewModel, model as ChangeLeaderViewModel);
                        },
                        KeepPrevious = true,
                    });
                }
                else
                {
                    // The leader skill text goes into Hero_Detail_Leader_Skill_Des, and that
                    // result is then formatted into Hero_Detail_Already_Leader.
                    string skillDesc = 
                        string.Format(Localize.Get("Hero_Detail_Leader_Skill_Des"), 
                            Service<HeroService>.Instance
                                .GetLeaderSkillDescription(viewModel.HeroAnim.Hero));
                    string content = string.Format(Localize.Get("Hero_Detail_Already_Leader")
                        , skillDesc);
                    Publish(new OpenRetryPopupCommand()
                    {
                        Content = content
                    });
                }
            }
        );
    }

    /// <summary>
    /// Xác nhận thay đổi leader
    /// </summary>
    /// <param name="viewModel"></param>
    private void ConfirmChangeLeader(PopupHeroDetailViewModel viewModel, ChangeLeaderViewModel model)
    {

        // Fills the confirmation model with the new leader. LeaderOld is set when GetMyLeader
        // calls back. The popup is then initialized, and Yes is hooked to OnChangeLeader.
        model.LeaderNew = viewModel.HeroAnim.Hero;

        // Lấy dữ liệu leader hiện tại
        Service<UserInfoService>.Instance.GetMyLeader(
            (leader) =>
            {
                model.LeaderOld = leader;
            }
        );

        model.Execute(new InitPopupCommonCommand());

        // The argument passed to the Yes callback is ignored; only this popup's hero matters.
        model.CallbackYes = (o) => OnChangeLeader(viewModel);
    }

    /// <summary>
    /// Khi confirm có thay đổi leader
    /// </summary>
    /// <param name="viewModel"></param>
    private void OnChangeLeader(PopupHeroDetailViewModel viewModel)
    {
        // On success, both the animation model and the box icon are marked as leader, and then the
        // change is reported through CheckCallbackRoot.
        Service<UserInfoService>.Instance.SetLeader(viewModel.HeroAnim.Hero,
            () =>
            {

                viewModel.HeroAnim.IsLeader = true;
                viewModel.RefIcon.IsLeader = true;
                CheckCallbackRoot(viewModel);
            }
        );
    }

    /// <summary>
    /// True only when HeroAnim exists and holds a Hero. The lock, leader and deck actions check
    /// this before reading HeroAnim.Hero.
    /// </summary>
    private bool ValidateHero(PopupHeroDetailViewModel viewModel)
    {
        if (viewModel.HeroAnim == null ||
            (viewModel.HeroAnim != null && viewModel.HeroAnim.Hero == null))
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Remove from deck
    /// </summary>
    /// <param name="viewModel"></param>
    /// <param name="arg"></param>
    public override void RemoveFromDeck(PopupHeroDetailViewModel viewModel, RemoveFromDeckCommand arg)
    {
        // A hero that is in no deck gets an info popup. Otherwise a confirmation opens, and
        // choosing Yes removes the hero from all decks.
        base.RemoveFromDeck(viewModel, arg);
        if (!ValidateHero(viewModel))
        {
            return;
        }
        // nếu hero chưa ở trong deck
        if (!(viewModel.HeroAnim.Hero).IsInDeck)
        {
            Publish(new OpenRetryPopupCommand()
            {
                Content = Localize.Get("Hero_Detail_Hero_Not_In_Deck"),
            });
        }
        else
        {
            Publish(new OpenConfirmPopupCommand()
            {
                Title = Localize.Get("Hero_Detail_Confirm_Remove_Deck_Title"),
                Content = Localize.Get("Hero_Detail_Confirm_Remove_Deck_Content"),
                TextYes = Localize.Get("Hero_Detail_Confirm_Remove_Deck_Yes"),
                TextNo = Localize.Get("Hero_Detail_Confirm_Remove_Deck_No"),
                CallbackYes = () => (Service<UserDeckService>.Instance)
                .HeroesLeaveAllDeck(
                    new List<UserHero>() { viewModel.HeroAnim.Hero },
                    (result) =>
                    {

                        // install game, mở lên tocket khác, vào popup, xóa sẽ bị lỗi
                        if (!ValidateHero(viewModel))
                        {
                            return;
                        }

                        // Clears the in-deck display flag on the animation model and, if present,
                        // on the box icon.
                        viewModel.HeroAnim.IsInDeck = false;
                        if (viewModel.RefIcon != null)
                        {
                            viewModel.RefIcon.IsInDeck = false;
                        }
                        CheckCallbackRoot(viewModel);
                    },
                    (e) =>
                    {
                    }),
            });
        }
    }

    /// <summary>
    /// Load lại action khi thay đổi thay nào đó
    /// </summary>
    /// <param name="viewModel"></param>
    private void CheckCallbackRoot(PopupHeroDetailViewModel viewModel)
    {
        // file này không bắt buộc phải define var - là nơi cập nhật danh sách
        if (viewModel.CallbackWhenChangeHeroDetail != null)
        {
            // The callback is cleared before it is invoked, so it fires at most once per
            // assignment, even if it triggers another change.
            var cb = viewModel.CallbackWhenChangeHeroDetail;
            viewModel.CallbackWhenChangeHeroDetail = null;
            cb();
        }
        // LoadListHeroCommand quá nặng
        if (viewModel.RefIcon != null && viewModel.RefIcon.Data != null
            && viewModel.HeroAnim != null && viewModel.HeroAnim.DataType == HeroIconDataType.UserHero)
        {
            // Syncing runs only for owned heroes whose referenced icon carries data. If the hero
            // box is found among the common view models, it rechecks the leader state for this
            // icon.
            var boxViewModel = LayerManagerViewModel.GetCommonViewModel(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxViewModel;
            if (boxViewModel != null)
            {
                boxViewModel.CheckLeaderInBox(viewModel.RefIcon);
            }
            // Lock and deck flags flow from the popup to the icon, its hero, and the icon data's
            // own view model when that exists.
            viewModel.RefIcon.IsLock = viewModel.HeroAnim.IsLock;
            viewModel.RefIcon.Hero.IsLock = viewModel.HeroAnim.IsLock;
            viewModel.RefIcon.IsInDeck = viewModel.HeroAnim.Hero.IsInDeck;

            if (viewModel.RefIcon.Data.ViewModel != null)
            {
                viewModel.RefIcon.Data.ViewModel.IsLock = viewModel.HeroAnim.IsLock;
                viewModel.RefIcon.Data.ViewModel.IsInDeck = viewModel.HeroAnim.Hero.IsInDeck;
            }

        }
    }


    /// <summary>
    /// Load Skill
    /// </summary>
    /// <param name="mainViewModel"></param>
    private void LoadSkillAsyn(PopupHeroDetailViewModel mainViewModel)
    {
        // Reuses SkillViewModel rows: it creates only the missing ones, hides the extras and
        // refreshes a row only when its SkillId differs. With 2 rows and 3 active skills, one row
        // is added at index 2; with 1 skill, rows 1 and 2 are hidden.
        if (mainViewModel.HeroAnim == null || mainViewModel.HeroAnim.Hero == null)
        {
            return;
        }

        List<MasterSkillActive> skillModels = mainViewModel.HeroAnim.Hero.MasterSkillActives;

        // tạo model đúng theo số count
        if (mainViewModel.Skills.Count == 0 || mainViewModel.Skills.Count < skillModels.Count)
        {
            for (int i = mainViewModel.Skills.Count; i < skillModels.Count; i++)
            {
                var skillModel = skillModels[i];
                var model = this.CreateViewModel<SkillViewModel>();
                model.HeroType = mainViewModel.HeroAnim.Hero.Master.Type;
                model.IsPassiveSkill = false;
                model.IconId = skillModel.IconId;
                model.SkillDesc = skillModel.Description;
                model.SkillName = skillModel.Name;
                model.SkillCD = skillModel.Cooldown;
                mainViewModel.Skills.Add(model); // The model will be bound to the skill1 template
            }
        }
        for (int i = 0; i < mainViewModel.Skills.Count; i++)
        {
            SkillViewModel skillStat = mainViewModel.Skills[i];
            // Rows past the hero's skill count stay in the collection but are hidden.
            if (i > skillModels.Count - 1)
            {
                skillStat.Visible = false;
                continue;
            }
            skillStat.Visible = true;
            MasterSkillActive skillModel = skillModels[i];
            // Rows that already show this skill id skip re-initialization.
            if (skillModel.Id != skillStat.SkillId)
            {

                skillStat.SkillId = skillModel.Id;
                skillStat.IconId = skillModel.IconId;
                skillStat.SkillName = skillModel.Name;
                skillStat.SkillDesc = skillModel.Description;
                skillStat.SkillCD = skillModel.Cooldown;

                skillStat.HeroType = mainViewModel.HeroAnim.Hero.Master.Type;
                skillStat.ExecuteOnInitSkill();
            }
        }

        List<MasterSkillPassive> listPassiveSkillModels = mainViewModel.HeroAnim.Hero.HeroBaseAttr.ListSkillPassive;
        if (listPassiveSkillModels != null)
        {
            // At most one passive skill is shown: count is 1 when the list has any entry and 0
            // otherwise. With 3 passives, only the first row is used.
            int count = listPassiveSkillModels.Count >= 1 ? 1 : 0;

            // tạo model đúng theo số count
            if (mainViewModel.PassiveSkills.Count == 0 || mainViewModel.PassiveSkills.Count < count)
            {
                for (int i = mainViewModel.PassiveSkills.Count; i < count; i++)
                {
                    var skillModel = listPassiveSkillModels[i];
                    var model = this.CreateViewModel<SkillViewModel>();
                    model.HeroType = mainViewModel.HeroAnim.Hero.Master.Type;
                    model.IsPassiveSkill = true;
                    model.IconId = skillModel.IconId;
                    model.SkillDesc = skillModel.Description;
                    model.SkillName = skillModel.Name;
                    // Passive skills have no cooldown, so it is fixed at 0 both here and in the
                    // update loop.
                    model.SkillCD = 0;
                    mainViewModel.PassiveSkills.Add(model); // The model will be bound to the skill1 template
                }
            }

            // bắt đầu update models
            for (int i = 0; i < mainViewModel.PassiveSkills.Count; i++)
            {
                SkillViewModel skillStat = mainViewModel.PassiveSkills[i];
                // When count is 0, every existing passive row is hidden.
                if (count == 0 || i > count - 1)
                {
                    skillStat.Visible = false;
                    continue;
                }
                skillStat.Visible = true;
                MasterSkillPassive skillModel = listPassiveSkillModels[i];
                if (skillModel.Id != skillStat.SkillId)
                {
                    skillStat.SkillId = skillModel.Id;
                    skillStat.IconId = skillModel.IconId;
                    skillStat.SkillName = skillModel.Name;
                    skillStat.SkillDesc = skillModel.Description;
                    skillStat.SkillCD = 0;
                    skillStat.HeroType = mainViewModel.HeroAnim.Hero.Master.Type;
                    skillStat.ExecuteOnInitSkill();
                }
            }
        }
    }

    /// <summary>
    /// Load equip
    /// </summary>
    /// <param name="viewModel"></param>
    private System.Collections.IEnumerator LoadEquipAsyn(PopupHeroDetailViewModel viewModel)
    {
        // tạo model đúng theo số count
        if (viewModel.Equips.Count == 0)
        {
            // When no equipment rows exist, it waits two frames and then creates
            // MAX_EQUIP_IN_HERO_UPDATE rows, one per frame, to spread the creation cost.
            yield return null; yield return null;
            var i = 0;
            while (i < GameDefine.MAX_EQUIP_IN_HERO_UPDATE)
            {
                var equipViewModel = this.CreateViewModel<EquipInHeroViewModel>();
                viewModel.Equips.Add(equipViewModel);
                yield return null;
                i++;
            }
        }
        // Tiến hành update data
        List<UserHeroEquip> heroEquips = viewModel.UserHero.HeroEquips; {
            var i = 0;
            // Pairs row i with the hero's equipment slot i, stopping at the limit or at the number
            // of rows, whichever is smaller.
            while (i < GameDefine.MAX_EQUIP_IN_HERO_UPDATE && i < viewModel.Equips.Count)
            {
                EquipInHeroViewModel model = viewModel.Equips[i];
                UserHeroEquip heroEquip = heroEquips[i];
                model.TypeEquip = heroEquip.TypeEquip;
                model.SlotType = heroEquip.Type;
                // Only equipped slots look up a UserEquip in local user data by id. Other slots
                // set it to null, so a reused row drops its previous equipment.
                if ((heroEquip).Type == EquipInHeroType.Equipped)
                {
                    var userEquip = (DataService<Int64, UserData>.Instance).Get<UserEquip>(heroEquip.UserEquipId);
                    model.UserEquip = userEquip;
                }
                else
                {
                    model.UserEquip = null;
                }
                i++;
            }
        }
    }

    /// <summary>
    /// Active skills show name, cooldown and description on three lines; passive skills leave out
    /// the cooldown line.
    /// </summary>
    private void OnClickSkillDetail(PopupHeroDetailViewModel viewModel, SkillViewModel arg)
    {
        var formatTwoLine = "{0}\n{1}\n{2}";
        var formatOneLine = "{0}\n{1}";
        string message = !arg.IsPassiveSkill ? string.Format(formatTwoLine, arg.SkillName, arg.SkillCD, arg.SkillDesc)
                    : string.Format(formatOneLine, arg.SkillName, arg.SkillDesc);
        Publish(new OpenToolTipCommand()
        {
            Message = message
        });
    }

    /// <summary>
    /// After the base handling, this popup is closed by its view model type.
    /// </summary>
    public override void ClosePopupCommon(PopupHeroDetailViewModel viewModel, ClosePopupCommonCommand arg)
    {
        base.ClosePopupCommon(viewModel, arg);
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(PopupHeroDetailViewModel),
        });
    }


    public override void ShowDescription(PopupHeroDetailViewModel viewModel, ShowDescriptionCommand arg)
    {
        // Opens the description popup over this one (KeepPrevious). When it is created, it is
        // filled with localized name and hiragana lines plus the master description, each ending
        // in a newline.
        base.ShowDescription(viewModel, arg); Publish(new OpenPopupCommand()
        {
            ContentType = typeof(SkillDescriptionHeroDetailViewModel),
            OnCreatedViewModel = (model) =>
            {
                var descriptionModel = (SkillDescriptionHeroDetailViewModel)model;
                descriptionModel.Title = Localize.Get("PopupHeroDetail_Description_Detail");
                var hero = viewModel.HeroAnim.Hero;
                string con = string.Format(Localize.Get("PopupHeroDetail_Name_Format"), hero.HeroAttr.Name) + "\n";
                con += string.Format(Localize.Get("PopupHeroDetail_Hiragana_Format"), hero.Master.Hiragana) + "\n";
                con += hero.Master.Description + "\n";
                descriptionModel.Content = con;
            },
            KeepPrevious = true,
        });
    }
}
