/*
 * Displays one mission reward as a name plus either an item icon with rarity marks or a currency
 * viewer. RewardChanged first hides all three displays. Then, by reward type, it looks up the
 * master entry in the matching service to get a name and icon id, shows the displays that type
 * uses, writes the name and loads the icon sprite. AfterBind replays the current reward so that a
 * reward already set before binding still appears.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using DG.Tweening;
using UniRx;
using UnityEngine.UI;
using uFrame.MVVM.Views;

public class MissionRewardView : MissionRewardViewBase {

    public Image ImgIcon;
    public GameObject Rarity;
    public Text LbInfo;
    public CurrencyViewer MoneyViewer;


    public override void AfterBind()
    {
        base.AfterBind();
        if (MissionReward.Reward != null)
        {
            RewardChanged(MissionReward.Reward);
        }
    }

    void SetRarity(RarityType rarity)
    {
        if (Rarity == null)
        {
            return;
        }

        // Activates the first N child marks and deactivates the rest, where N is rarity.ToInt().
        // With five children and a value of 3, children 0 to 2 show while 3 and 4 are hidden.
        for (int i = 0; i < Rarity.transform.childCount; i++)
        {
            GameObject billboard = Rarity.transform.GetChild(i).gameObject;
            SetActive(billboard.gameObject, i < rarity.ToInt());
        }
    }

    public override void RewardChanged(MasterReward arg1)
    {
        if (arg1 != null)
        {
            // Name starts empty and IconId starts at 0, so a missing master entry or an unmatched
            // type leaves the label blank and requests icon id 0.
            string Name = string.Empty;
            long IconId = 0;
            var resourceConfig = Service<MasterSettingService>.Instance.GetResourceConfig();
            // Everything is hidden first, so displays left over from an earlier reward of another
            // type disappear before the branch shows its own.
            SetActive(MoneyViewer, false);
            SetActive(ImgIcon, false);
            SetActive(Rarity, false);

            switch (arg1.Type)
            {
                case RewardType.Equip:
                    SetActive(ImgIcon, true);
                    SetActive(Rarity, true);
                    var equip = Service<EquipService>.Instance.GetMasterEquipById(arg1.ItemId);
                    if (equip != null)
                    {
                        Name = equip.Name;
                        IconId = equip.IconId;
                        SetRarity(equip.Rarity);
                    }
                    break;
                case RewardType.Hero:
                    SetActive(ImgIcon, true);
                    SetActive(Rarity, true);
                    var hero = Service<HeroService>.Instance.GetMasterHeroById(arg1.ItemId);
                    if (hero != null)
                    {
                        Name = hero.Name;
                        // The hero icon uses the skin for the reward's rarity and falls back to
                        // the hero's default icon when no skin matches.
                        MasterHeroSkin skinIdByRarity = hero.GetHeroSkinByRarity(arg1.Rarity);
                        if (skinIdByRarity != null)
                        {
                            IconId = skinIdByRarity.SkinIcon;
                        }
                        else
                        {
                            IconId = hero.MasterHeroIcon;
                        }
                    }
                    // Hero rarity comes from the reward itself, whereas equipment rarity comes
                    // from the master equipment entry.
                    SetRarity(arg1.Rarity);
                    break;
                case RewardType.Misc:
                    SetActive(ImgIcon, true);
                    var misc = Service<MiscService>.Instance.GetMasterMiscById(arg1.ItemId);
                    if (misc != null)
                    {
                        Name = misc.Name;
                        IconId = misc.IconId;
                    }
                    break;
                case RewardType.Material:
                    SetActive(ImgIcon, true);
                    var materialReward = Service<MaterialService>.Instance.GetMasterById(arg1.ItemId);
                    if (materialReward != null)
                    {
                        Name = materialReward.Name;
                        IconId = materialReward.IconId;
                    }
                    break;
                case RewardType.Gold:
                case RewardType.Ruby:
                case RewardType.Honor:
                case RewardType.Topaz:
                case RewardType.Stamina:
                // All currency types share one branch that shows an amount instead of an icon, so
                // IconId stays 0.
                case RewardType.CastleRushPoint:
                    SetActive(MoneyViewer, true);
                    MoneyViewer.SetType(ToCurrencyType(arg1.Type));
                    // A fixed amount shows as a single number and a range shows as From - To, for
                    // example 100 - 200.
                    if (arg1.From == arg1.To)
                    {
                        Name = arg1.From.ToString();
                    }
                    else
                    {
                        Name = arg1.From + " - " + arg1.To;
                    }
                    break;
                case RewardType.SummonTicket:
                    SetActive(ImgIcon, true);
                    var summonTicket = Service<SummonTicketService>.Instance.GetMasterSummonTicket(arg1.ItemId);
                    if (summonTicket != null)
                    {
                        Name = summonTicket.Name;
                        IconId = summonTicket.IconId;
                    }
                    break;
                case RewardType.Ticket:
                    SetActive(ImgIcon, true);
                    var ticket = Service<TicketService>.Instance.GetMasterById(arg1.ItemId);
                    if (ticket != null)
                    {
                        Name = ticket.Title;
                        IconId = ticket.Icon;
                    }
                    break;
            }

            // The sprite load runs for every type, including currencies whose icon is hidden.
            // ImgIcon receives the sprite whenever the callback fires.
            SetText(LbInfo, Name);
            AssetLoaderManager.Instance.LoadSprite(IconId,spr =>
            {
                SetImage(ImgIcon, spr);
            } , false);
        }
    }

    /// <summary>
    /// Maps currency-like reward types to the viewer's types. CastleRushPoint maps to CastlePoint,
    /// and any type not listed falls back to Gold.
    /// </summary>
    private CurrencyType ToCurrencyType(RewardType type)
    {
        switch (type)
        {
            case RewardType.Gold: return CurrencyType.Gold;
            case RewardType.Ruby: return CurrencyType.Ruby;
            case RewardType.Honor: return CurrencyType.Honor;
            case RewardType.Topaz: return CurrencyType.Topaz;
            case RewardType.Stamina: return CurrencyType.Stamina;
            case RewardType.CastleRushPoint: return CurrencyType.CastlePoint;
        }
        return CurrencyType.Gold;
    }
    
    public void OnClick()
    {
    }
}
