/*
 * Popup for exchanging dungeon event points for hero, equipment or avatar packs. Showing it
 * reloads its data, and each change of reward type or selected item re-runs UpdateTabs to pick the
 * visible detail panel and set whether the exchange button works. When a pack is selected, its
 * exchange counter is shown, and the selected item is bound into the hero, equipment or skin
 * detail view.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class DungeonEventExchangeView : DungeonEventExchangeViewBase
{
    public GameObject PanelHeroDetail;
    public GameObject PanelEquipDetail;
    public GameObject PanelAvatarDetail;
    public HeroDetailView HeroDetailView;
    public EquipView EquipView;
    public HeroSkinIconView AvatarView;
    public AnimButton BtnExchange;

    public Text EquipNumberExchange;
    public Text HeroNumberExchange;
    public Text AvatarNumberExchange;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
        if (arg1) ExecuteReloadDungeonEventExchange();
    }

    public override ViewBase HeroPacksCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void HeroPacksRemoved(ViewBase view)
    {
        if (view != null && view.gameObject != null) Destroy(view.gameObject);
    }

    public override ViewBase EquipPacksCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void EquipPacksRemoved(ViewBase view)
    {
        if (view != null && view.gameObject != null) Destroy(view.gameObject);
    }

    public override ViewBase AvatarPacksCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void AvatarPacksRemoved(ViewBase view)
    {
        if (view != null && view.gameObject != null) Destroy(view.gameObject);
    }

    public override void CurrentEquipPackChanged(DungeonExchangePackViewModel arg1)
    {
        base.CurrentEquipPackChanged(arg1);
        UpdateTabs();
        // The counter shows only while a pack is selected.
        SetActive(EquipNumberExchange, arg1 != null);
        if (arg1 != null)
        {
            // A positive LimitNumber shows used/limit, e.g. TimesTotal 2 and limit 5 give "2/5";
            // zero or less shows the localized unlimited text.
            if (arg1.ExchangeItem.LimitNumber > 0)
            {
                SetText(EquipNumberExchange, arg1.UserExchangeItem.TimesTotal + "/" + arg1.ExchangeItem.LimitNumber);
            }
            else
            {
                SetText(EquipNumberExchange, Localize.Get("Unlimited"));
            }
        }
    }

    public override void CurrentHeroPackChanged(DungeonExchangePackViewModel arg1)
    {
        base.CurrentHeroPackChanged(arg1);
        UpdateTabs();
        SetActive(HeroNumberExchange, arg1 != null);
        if (arg1 != null)
        {
            if (arg1.ExchangeItem.LimitNumber > 0)
            {
                SetText(HeroNumberExchange, arg1.UserExchangeItem.TimesTotal + "/" + arg1.ExchangeItem.LimitNumber);
            }
            else
            {
                SetText(HeroNumberExchange, Localize.Get("Unlimited"));
            }
        }
    }

    public override void CurrentAvatarPackChanged(DungeonExchangePackViewModel arg1)
    {
        base.CurrentHeroPackChanged(arg1);
        UpdateTabs();
        SetActive(AvatarNumberExchange, arg1 != null);
        if (arg1 != null)
        {
            if (arg1.ExchangeItem.LimitNumber > 0)
            {
                SetText(AvatarNumberExchange, arg1.UserExchangeItem.TimesTotal + "/" + arg1.ExchangeItem.LimitNumber);
            }
            else
            {
                SetText(AvatarNumberExchange, Localize.Get("Unlimited"));
            }
        }
    }

    public override void CurrentEquipChanged(EquipViewModel arg1)
    {
        base.CurrentEquipChanged(arg1);
        UpdateTabs();
        if (arg1 != null)
        {
            EquipView.ViewModelObject = arg1;
            arg1.ExecuteLoadEquip();
        }
    }

    public override void CurrentHeroChanged(HeroDetailViewModel arg1)
    {
        base.CurrentHeroChanged(arg1);
        UpdateTabs();
        if (arg1 != null)
        {
            arg1.HeroIcon.DataType = HeroIconDataType.MasterHero;
            HeroDetailView.ViewModelObject = arg1;
            arg1.HeroIcon.ExecuteOnInitHeroIcon();
        }
    }

    public override void CurrentAvatarChanged(HeroSkinIconViewModel arg1)
    {
        base.CurrentAvatarChanged(arg1);
        UpdateTabs();
        if (arg1 != null)
        {
            AvatarView.ViewModelObject = arg1;
            // The skin is copied onto the view's own view model before the icon is initialized.
            AvatarView.HeroSkinIcon.MasterHeroSkin = arg1.MasterHeroSkin;
            AvatarView.ExecuteInitHeroSkinIcon();
        }
    }

    public override void CurrentTypeChanged(RewardType arg1)
    {
        base.CurrentTypeChanged(arg1);
        UpdateTabs();
    }

    private void UpdateTabs()
    {
        SetActive(PanelHeroDetail, DungeonEventExchange.CurrentType == RewardType.Hero && DungeonEventExchange.CurrentHero != null);
        SetActive(PanelEquipDetail, DungeonEventExchange.CurrentType == RewardType.Equip && DungeonEventExchange.CurrentEquip != null);
        // The button is re-enabled on every update, so only the avatar branch below can disable
        // it.
        if (BtnExchange != null) BtnExchange.Interactable = true;
        
        if (DungeonEventExchange.CurrentType == RewardType.AdditionalAvatar)
        {
            if (DungeonEventExchange.CurrentAvatar != null)
            {
                SetActive(PanelAvatarDetail, true);
                if (BtnExchange != null)
                {
                    var masterHeroSkin = DungeonEventExchange.CurrentAvatar.MasterHeroSkin;
                    if (masterHeroSkin != null)
                    {
                        // An avatar can be exchanged only if the player does not already own that
                        // custom skin; with no skin data, the button stays enabled.
                        BtnExchange.Interactable = Service<HeroService>.Instance.OwnCustomSkin(masterHeroSkin.Id) == false;
                    }
                }
            }
            else
            {
                SetActive(PanelAvatarDetail, false);
                // With the avatar tab open but nothing selected, both the panel and the exchange
                // button are turned off.
                if (BtnExchange != null) BtnExchange.Interactable = false;
            }
        }
        else
        {
            SetActive(PanelAvatarDetail, false);
        }
    }

    public void OnClosePopup()
    {
        this.Publish(new ClosePopupCommand()
        {
            ContentType = typeof(DungeonEventExchangeViewModel)
        });
    }

    public void OnOpenHero()
    {
        DungeonEventExchange.CurrentType = RewardType.Hero;
    }

    public void OnOpenAvatar()
    {
        DungeonEventExchange.CurrentType = RewardType.AdditionalAvatar;
    }

    public void OnOpenEquip()
    {
        DungeonEventExchange.CurrentType = RewardType.Equip;
    }
}
