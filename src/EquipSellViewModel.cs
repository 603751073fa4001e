/*
 * Extends the sell screen's view model with a reset of both equipment lists, a selected-price
 * total and the user's Topaz.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM;

public class EquipSellViewModel : EquipSellViewModelBase
{
    public IDisposable DisposableLoadEquips;

    public EquipSellViewModel(string id) : base(id)
    {
    }

    public void ResetData()
    {
        Equips.Clear();
        while (SelectedEquips.Count > 0)
        {
            SelectedEquips.RemoveAt(0);
        }
        SelectedEquips.Clear();
    }

    public int GetTotalGold()
    {
        // Sums UserEquip.Price over items with IsSelect set; prices 100 and 250 give 350, and none
        // selected gives 0.
        return Equips.Where(equip => equip.IsSelect).Sum(equip => equip.UserEquip.Price);
    }

    public int GetTopaz()
    {
        UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
        return (int)userMoney.Topaz;
    }
}
