/*
 * Runs the skin room screen, where a hero's skins are previewed and chosen. InitCommonModel
 * creates or reuses a hero animation model, then fills two pooled icon lists: unlocked rarity
 * skins and the user's owned custom skins for that hero. It marks the current skin as selected and
 * stores it as LastSkin. Clicking an icon moves the selection and swaps the previewed skin.
 * CloseCommonModel applies LastSkin through HeroSkinService and, once that completes, updates the
 * box icon that opened the room.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UniRx;
using uFrame.MVVM;

public partial class SkinRoomController
{
    #region EVENTS
    public override void InitializeSkinRoom(SkinRoomViewModel viewModel)
    {
        base.InitializeSkinRoom(viewModel);
    }
    #endregion
    #region EXTERNAL METHOD
    public override void InitCommonModel(SkinRoomViewModel viewModel, InitCommonModelCommand arg)
    {
        base.InitCommonModel(viewModel, arg);

        // Without a UserHero, which the opening screen sets, nothing is built.
        if (viewModel.UserHero == null)
        {
            return;
        }

        // The animation model is created and subscribed only once, so repeated calls add no
        // duplicate load subscriptions.
        if (viewModel.Hero == null)
        {
            viewModel.Hero = this.CreateViewModel<HeroAnimationViewModel>();
            viewModel.Hero.OnLoadComplete.Subscribe((cmd) => OnLoadMainHeroComplete(viewModel, cmd.Sender as HeroAnimationViewModel));
        }

        viewModel.Hero.Hero = viewModel.UserHero;
        viewModel.Hero = viewModel.Hero;

        // Unlocked rarity skins ordered by Skin, descending.
        IEnumerable<MasterHeroSkin> listMasterSkin = viewModel.Hero.Hero.UnlockRaritySkins.Select(s => s.Value);
        List<MasterHeroSkin> sortedMasterSkins = listMasterSkin.OrderByDescending(s => s.Skin).ToList();
        int totalMasterSkin = sortedMasterSkins.Count;
        // The pool only grows: icons are created for indexes from the current count up to the skin
        // count, and each is subscribed once to the click handler.
        if (viewModel.HeroSkinIcons.Count == 0 || viewModel.HeroSkinIcons.Count < totalMasterSkin)
        {
            for (int i = viewModel.HeroSkinIcons.Count; i < totalMasterSkin; i++)
            {
                HeroSkinIconViewModel newIcon = this.CreateViewModel<HeroSkinIconViewModel>();
                viewModel.HeroSkinIcons.Add(newIcon);
                newIcon.OnClickOnItem.Subscribe((cmd) => OnClickSkinIcon(viewModel, cmd.Sender as HeroSkinIconViewModel));
            }
        }

        for (int i = 0; i < viewModel.HeroSkinIcons.Count; i++)
        {
            HeroSkinIconViewModel icon = viewModel.HeroSkinIcons[i];
            icon.SkinIconStatus = HeroIconStatusType.Normal;
            // Every icon is reset to Normal first so only the current skin ends up Selected.
            // Pooled icons beyond the skin count are hidden, so five icons and three skins hide
            // indexes 3 and 4.
            if (i > totalMasterSkin - 1)
            {
                icon.Visible = false;
                continue;
            }

            icon.Visible = true;
            MasterHeroSkin skin = sortedMasterSkins[i];
            icon.SkinIcon = (int)(skin.SkinIcon);
            icon.SkinId = (int)(skin.Id);

            // If both lists hold the current skin, LastSkin ends as the custom-list icon because
            // that loop runs later.
            if (viewModel.UserHero.CurrentSkinId == icon.SkinId)
            {
                icon.SkinIconStatus = HeroIconStatusType.Selected;
                viewModel.LastSkin = icon;
            }
        }

        // Owned skins are gathered from all user skin records for this hero's master id, then
        // ordered by master skin id, descending.
        List<UserHeroSkin> listSkinOwer = DataService<long, UserData>.Instance.GetAll<UserHeroSkin>();
        List<UserHeroSkin> ownSkinList = new List<UserHeroSkin>();
        for (int i = 0; i < listSkinOwer.Count; i++)
        {
            UserHeroSkin skinOwn = listSkinOwer[i];
            if (skinOwn != null && skinOwn.MasterHeroId == viewModel.Hero.Hero.MasterId)
            {
                ownSkinList.Add(skinOwn);
            }
        }
        List<UserHeroSkin> sortedCustomSkins = ownSkinList.OrderByDescending(s => s.MasterHeroSkinId).ToList();

        int totalCustomSkin = sortedCustomSkins.Count;
        if (viewModel.CustomSkinIcons.Count == 0 || viewModel.CustomSkinIcons.Count < totalCustomSkin)
        {
            for (int i = viewModel.CustomSkinIcons.Count; i < totalCustomSkin; i++)
            {
                HeroSkinIconViewModel newIcon = this.CreateViewModel<HeroSkinIconViewModel>();
                viewModel.CustomSkinIcons.Add(newIcon);
                newIcon.OnClickOnItem.Subscribe((cmd) => OnClickSkinIcon(viewModel, cmd.Sender as HeroSkinIconViewModel));
            }
        }

        for (int i = 0; i < viewModel.CustomSkinIcons.Count; i++)
        {
            HeroSkinIconViewModel icon = viewModel.CustomSkinIcons[i];
            icon.SkinIconStatus = HeroIconStatusType.Normal;
            if (i > totalCustomSkin - 1)
            {
                icon.Visible = false;
                continue;
            }

            icon.Visible = true;
            UserHeroSkin skin = sortedCustomSkins[i];
            // An entry without master skin data stays visible with whatever icon values it held
            // before.
            if (skin != null && skin.MasterHeroSkin != null)
            {
                // Custom icons show the master skin's HeroIcon, whereas rarity icons use SkinIcon.
                icon.SkinIcon = (int)(skin.MasterHeroSkin.HeroIcon);
                icon.SkinId = (int)(skin.MasterHeroSkin.Id);

                if (viewModel.UserHero.CurrentSkinId == icon.SkinId)
                {
                    icon.SkinIconStatus = HeroIconStatusType.Selected;
                    viewModel.LastSkin = icon;
                }
            }
        }
        
        // The custom panel is shown only when the hero owns at least one custom skin.
        viewModel.IsShowCustomPanel = ownSkinList.Count > 0;        
    }
    #endregion

    #region INTERNAL METHOD

    #endregion
    private void OnClickSkinIcon(SkinRoomViewModel viewModel, HeroSkinIconViewModel arg)
    {
        // Clicks on the already selected icon are ignored. Otherwise the previous selection
        // resets, and the preview switches to the skin found by SkinId in AllSkins, with no
        // preview change if it is absent.
        if (arg.SkinIconStatus != HeroIconStatusType.Selected && arg != viewModel.LastSkin)
        {
            if (viewModel.LastSkin != null)
            {
                viewModel.LastSkin.SkinIconStatus = HeroIconStatusType.Normal;
            }

            viewModel.LastSkin = arg;
            arg.SkinIconStatus = HeroIconStatusType.Selected;

            MasterHeroSkin skin;
            if (viewModel.Hero.Hero.AllSkins.TryGetValue(arg.SkinId, out skin))
            {
                viewModel.Hero.ExecuteOnChangeSkin(skin.SkinName);
            }
        }
    }

    private void OnLoadMainHeroComplete(SkinRoomViewModel viewModel, HeroAnimationViewModel heroAnimation)
    {
        heroAnimation.ExecuteOnChangeLayerRender(new SkeletonLayerOrder() { LayerName = GameDefine.SORTING_LAYER_SCREEN, OrderInLayer = 0 });
    }

    public override void CloseCommonModel(SkinRoomViewModel viewModel, CloseCommonModelCommand arg)
    {
        base.CloseCommonModel(viewModel, arg);

        // Nothing is saved without a hero or without a selection.
        if (viewModel.Hero == null || viewModel.Hero.Hero == null || viewModel.LastSkin == null)
        {
            return;
        }

        // The hero must also exist in user data before the chosen skin is applied.
        UserHero userHero = DataService<long, UserData>.Instance.Get<UserHero>(viewModel.Hero.Hero.Id);

        MasterHeroSkin masterSkin;
        if (userHero != null && viewModel.Hero.Hero.AllSkins.TryGetValue(viewModel.LastSkin.SkinId, out masterSkin))
        {
            Service<HeroSkinService>.Instance.SetCurrentSkin(viewModel.Hero.Hero, masterSkin, () =>
            {
                // On completion the opening box icon is refreshed only if it still shows this
                // hero; otherwise an error is logged.
                if (viewModel.RefIcon != null && viewModel.RefIcon.Data != null && viewModel.RefIcon.Hero.Id == viewModel.UserHero.Id)
                {
                    viewModel.RefIcon.Hero.CurrentSkinId = masterSkin.Id;
                    viewModel.RefIcon.Icon = viewModel.RefIcon.Hero.HeroIcon;
                    viewModel.RefIcon.ExecuteOnInitHeroIcon();
                }
                else
                {
                    Debug.LogError("diff icon skin");
                }
            });

        }
    }


}
