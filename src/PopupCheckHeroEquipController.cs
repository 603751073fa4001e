/*
 * Fills the equipment-warning popup for a base hero and a material hero. It clones both hero icons
 * as non-interactive copies, lists each hero's equipped items in Hero1Equip and Hero2Equip, and
 * sets a localized message. On Yes it adds TopazToFusion and TopazToTakeOff, checks the total
 * against the player's topaz, writes it into ObjParam[1] and closes the popup. If the player has
 * too little topaz, the shop's lack-of-money prompt opens and the popup stays open. No simply
 * closes it.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// Popup to notice select equipment in slot of mater with base hero who don't have.
/// </summary>
public class PopupCheckHeroEquipController : PopupCheckHeroEquipControllerBase
{
    public override void InitializePopupCheckHeroEquip(PopupCheckHeroEquipViewModel viewModel)
    {
        base.InitializePopupCheckHeroEquip(viewModel);
    }

    /// <summary>
    /// Init base method.
    /// </summary>
    public override void InitPopupModel(PopupStrengthenCommonViewModel viewModel)
    {
        base.InitPopupModel(viewModel);

        var mainViewModel = viewModel as PopupCheckHeroEquipViewModel;

        // The icons are cloned, so the Interactable changes below apply to the popup's copies and
        // not to the icons passed in.
        mainViewModel.BaseHeroIcon = mainViewModel.BaseHeroIconParam.Clone(true);
        mainViewModel.MaterialHeroIcon = mainViewModel.MaterialHeroIconParam.Clone(true);

        mainViewModel.BaseHeroIcon.Interactable = false;
        mainViewModel.MaterialHeroIcon.Interactable = false;

        mainViewModel.IsShowTextPanel = true;
        mainViewModel.IsShowEquipPanel = false;
        mainViewModel.TopazToTakeOff = 0;

        // Each equipment list is cleared before it is filled, so reopening the popup does not keep
        // entries from the previous heroes.
        mainViewModel.Hero1Equip.Clear();

        if (mainViewModel.BaseHeroIcon != null && mainViewModel.BaseHeroIcon.Hero.HasEquipment)
        {
            List<UserHeroEquip> equips = mainViewModel.BaseHeroIcon.Hero.HeroEquips;
            for (int i = 0; i < equips.Count; i++)
            {
                UserHeroEquip eh = equips[i];
                // Only entries of type Equipped are listed; the hero's other equip entries are
                // left out.
                if (eh.Type == EquipInHeroType.Equipped)
                {
                    EquipViewModel equip = this.CreateViewModel<EquipViewModel>();
                    equip.UserEquip = eh.UserEquip;

                    int rarity = eh.UserEquip.Master.Rarity.ToInt();
                    mainViewModel.TopazToTakeOff = 0;
                    mainViewModel.Hero1Equip.Add(equip);
                }
            }
        }

        mainViewModel.Hero2Equip.Clear();

        if (mainViewModel.MaterialHeroIcon != null && mainViewModel.MaterialHeroIcon.Hero.HasEquipment)
        {
            List<UserHeroEquip> equips = mainViewModel.MaterialHeroIcon.Hero.HeroEquips;
            for (int i = 0; i < equips.Count; i++)
            {
                UserHeroEquip eh = equips[i];
                if (eh.Type == EquipInHeroType.Equipped)
                {
                    EquipViewModel equip = this.CreateViewModel<EquipViewModel>();
                    equip.UserEquip = eh.UserEquip;

                    int rarity = eh.UserEquip.Master.Rarity.ToInt();
                    mainViewModel.TopazToTakeOff = 0;
                    mainViewModel.Hero2Equip.Add(equip);
                }
            }
        }

        mainViewModel.Msg = String.Format(Localize.Get("PopupConfirm_Msg_Hero_Has_Equip"));
    }

    public override void OnConfirmYes(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmYes(viewModel);

        var mainViewModel = viewModel as PopupCheckHeroEquipViewModel;
        // Example: TopazToFusion of 30 plus TopazToTakeOff of 0 asks for 30; a player with 25
        // topaz gets the shortage prompt.
        int topazRequest = mainViewModel.TopazToFusion + mainViewModel.TopazToTakeOff;
        UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();

        if (topazRequest <= userMoney.Topaz)
        {
            // The total is written to index 1 before closing, so ObjParam must already hold at
            // least two entries.
            mainViewModel.ObjParam[1] = topazRequest;
            uFrameKernel.Instance.Publish(new ClosePopupCommand
            {
                ContentType = typeof(PopupCheckHeroEquipViewModel)
            });
        }
        else
        {
            Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Topaz);
        }
    }

    public override void OnConfirmNo(PopupStrengthenCommonViewModel viewModel)
    {
        base.OnConfirmNo(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand
        {
            ContentType = typeof(PopupCheckHeroEquipViewModel)
        });
    }
}
