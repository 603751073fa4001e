/*
 * Manages a hero's row of equipment slots. LoadEquipHero creates MAX_EQUIP_IN_HERO slot view
 * models once, all locked, and wires each slot's TakeOff and ChooseEquipForHero commands up to
 * this panel's own commands. Each load then fills the slots from the hero's equipment records and
 * the user data service, or locks them all when there is no hero, and chooses the previously
 * chosen slot again. SelectEquipInHeroEquips keeps a clone of the chosen slot as CurrentEquip and
 * moves the highlight.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using System.Linq;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
public partial class HeroEquipsController : HeroEquipsControllerBase {
    public override void LoadEquipHero(HeroEquipsViewModel viewModel)
    {
        base.LoadEquipHero(viewModel);
        // Slots are created only while the list is empty, so later loads reuse the same view
        // models and their subscriptions.
        if (viewModel.Equips.Count == 0)
        {
            for (int i = 0; i < GameDefine.MAX_EQUIP_IN_HERO; i++)
            {
                EquipInHeroViewModel each = this.CreateViewModel<EquipInHeroViewModel>();
                each.Slot = i;
                each.TypeEquip = EquipSlotType.Unknown;
                each.SlotType = EquipInHeroType.Lock;
                each.TakeOff.Subscribe(clickEvent =>
                {
                    viewModel.ExecuteTakeOffEquipOfHero();
                });
                each.ChooseEquipForHero.Subscribe(clickEvent =>
                {
                    viewModel.ExecuteSelectEquipInHeroEquips(clickEvent.Sender as EquipInHeroViewModel);
                });
                viewModel.Equips.Add(each);
            }

        }
        var heroIcon = viewModel.Hero;
        if (heroIcon == null)
        {
            for (int i = 0; i < GameDefine.MAX_EQUIP_IN_HERO; i++)
            {
                EquipInHeroViewModel eachVM = viewModel.Equips[i];
                eachVM.UserEquip = null;
                eachVM.SlotType = EquipInHeroType.Lock;
                eachVM.TypeEquip = EquipSlotType.Unknown;
            }
        }
        else
        {
            var heroEquips = heroIcon.Hero.HeroEquips;
            for (int i = 0; i < GameDefine.MAX_EQUIP_IN_HERO; i++)
            {
                EquipInHeroViewModel eachVM = viewModel.Equips[i];
                // Slot view i is filled from the hero's i-th equipment record, so the hero must
                // have a record for every slot index.
                UserHeroEquip userHeroEquip = heroEquips[i];
                eachVM.SlotType = userHeroEquip.Type;
                eachVM.TypeEquip = userHeroEquip.TypeEquip;

                UserEquip userEquip = DataService<long, UserData>.Instance.Get<UserEquip>(userHeroEquip.UserEquipId);
                eachVM.UserEquip = userEquip;
                eachVM.ExecuteLoadEquip();
                // An Equipped record whose equipment can't be found in user data is shown as an
                // open UnLock slot, and the record is logged as JSON.
                if (userHeroEquip.Type == EquipInHeroType.Equipped)
                {
                    if (userEquip == null)
                    {
                        eachVM.SlotType = EquipInHeroType.UnLock;
                        Debug.LogError("Null UserEquip in hero, Slot= " + i + ": " + Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(userHeroEquip));
                    }
                }
            }

            // After a reload the previously chosen slot is chosen again by index, which refreshes
            // the CurrentEquip clone with the new data and restores its highlight.
            int currSelection = -1;
            if (viewModel.CurrentEquip != null)
            {
                currSelection = viewModel.CurrentEquip.Slot;
            }
            if (currSelection >= 0 && currSelection < viewModel.Equips.Count)
            {
                viewModel.ExecuteSelectEquipInHeroEquips(viewModel.Equips[currSelection]);
            }

        }
    }

    /// <summary>
    /// CurrentEquip is a clone with IsSelect false, or null when the selection is cleared. The
    /// highlight is matched against the original slot, not the clone, so a null selection removes
    /// every highlight. The OnChooseEquipForHero delegate runs only for a real slot.
    /// </summary>
    public override void SelectEquipInHeroEquips(HeroEquipsViewModel viewModel, EquipInHeroViewModel arg)
    {
        base.SelectEquipInHeroEquips(viewModel, arg);
        EquipInHeroViewModel currentEquipTemp = null;
        if (arg != null)
        {
            currentEquipTemp = arg.Clone(true);
            currentEquipTemp.IsSelect = false;
        }
        viewModel.CurrentEquip = currentEquipTemp;
        foreach (EquipInHeroViewModel each in viewModel.Equips)
        {
            each.IsSelect = each.Equals(arg);
        }
        if (viewModel.OnChooseEquipForHero != null)
        {
            if (arg != null)
            {
                viewModel.OnChooseEquipForHero(arg);
            }
        }
    }

}
