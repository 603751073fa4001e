/*
 * Decides whether a prompt should send the player to the shop and which tab to open, based on the
 * currency stored in the inherited Param object. CheckGotoShop reads the "CurrencyType" entry and
 * maps it to a tab. Only the ticket case goes further: CheckIfGotoShopTicket reads a
 * "MasterTicket" entry, asks IsGoToSpecialShopTab whether that ticket's id selects the special
 * tab, and searches every master shop package for one whose Tickets contain that id.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using System;
using System.Linq;
using System.Collections.Generic;

public class ShopNavigatorViewModel : ShopNavigatorViewModelBase
{
    public Action CallbackYes;
    public Action CallbackNo;
    public bool HasBackButton = false;

    public ShopNavigatorViewModel(string id) : base(id)
    {
    }

    /// <summary>
    /// Returns the pair (go to shop, tab). A missing key yields CurrencyType.None, which falls to
    /// the default case and gives (false, Other). Stamina also maps to Other, but it keeps the flag
    /// true, which is the only difference from the default case.
    /// </summary>
    public KeyValuePair<bool, ShopTabType> CheckGotoShop()
    {
        CurrencyType type = Param.Get<CurrencyType>("CurrencyType", CurrencyType.None);
        bool isGotoShop = true;
        ShopTabType tab = ShopTabType.Other;

        switch (type)
        {
            case CurrencyType.Gold:
                tab = ShopTabType.Gold;
                break;
            case CurrencyType.Ruby:
            case CurrencyType.BoughtRuby:
                tab = ShopTabType.Ruby;
                break;
            case CurrencyType.Key:
                tab = ShopTabType.ItemTicket;
                break;
            case CurrencyType.Ticket:
                tab = ShopTabType.ItemTicket;
                bool gotoSpecialTab = false;
                // The flag starts true, so a missing ticket entry still sends the player to the
                // shop. For example, a ticket with id 7 that no package sells gives (false,
                // Special).
                isGotoShop = CheckIfGotoShopTicket(isGotoShop, out gotoSpecialTab);
                if (gotoSpecialTab)
                {
                    tab = ShopTabType.Special;
                }
                break;
            case CurrencyType.Package:
                tab = ShopTabType.Package;
                break;
            case CurrencyType.Stamina:
                tab = ShopTabType.Other;
                break;
            default:
                isGotoShop = false;
                break;
        }

        return new KeyValuePair<bool, ShopTabType>(isGotoShop, tab);
    }

    /// <summary>
    /// Returns defaultValue when Param, its data or the ticket entry is absent. Otherwise the
    /// result is whether any package lists the ticket id, and gotoSpecialTab is set from the id
    /// either way.
    /// </summary>
    private bool CheckIfGotoShopTicket(bool defaultValue, out bool gotoSpecialTab)
    {
        gotoSpecialTab = false;
        if (Param == null || Param.data == null)
        {
            return defaultValue;
        }
        var ticket = Param.Get<MasterTicket>("MasterTicket", null);
        if (ticket != null)
        {
            gotoSpecialTab = IsGoToSpecialShopTab(ticket.Id);

            bool any = DataService<long, MasterData>.Instance.GetAll<MasterShopPackage>().Any((pack) =>
            {
                return pack.Tickets.Any((item) =>
                {
                    return item.ItemId == ticket.Id;
                });
            });
            return any;
        }
        return defaultValue;
    }

    /// <summary>
    /// Only ids 7 and 2 return true.
    /// </summary>
    private bool IsGoToSpecialShopTab(long id)
    {
        if (id == 7L)
        {
            return true;
        }
        if (id == 2L)
        {
            return true;
        }
        return false;
    }
}
