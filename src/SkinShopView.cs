/*
 * Drives the skin shop screen: the selected hero's animated model and info panel, the current
 * skin's prices and buy button, and the stat bonuses that skin grants. Changes from the bound
 * SkinShop view model arrive through the overridden HeroChanged, CurentSelectSkinChanged,
 * InitCommonModelExecuted and VisibleChanged callbacks, which refresh the panels via OnUpdateUI
 * and UpdateHeroSaleInfo. Becoming visible clears the info panel and executes
 * InitCommonModelCommand, and becoming hidden tears down the hero animation view.
 * ClickBuySkinAction checks ruby and topaz, then opens a confirmation or a lack-of-money popup. A
 * confirmed purchase sends ShopBuySkinRequest and shows a new-skin screen on success.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using uFrame.Kernel;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class SkinShopView : SkinShopViewBase
{
    /// <summary>
    /// Wraps the hero name in parentheses, so a name of Hero shows as (Hero). Used by both
    /// OnUpdateUI and ShowStatsSkinValue.
    /// </summary>
    private const string FORMAT_HERO_NAME = "({0})";
    public GameObject GoHeroAnimPrefab;
    public GameObject InfoPanel;
    public GameObject SkinPanel;
    public GameObject SalePanel;
    public Transform TransHeroHolder;
    public TMPro.TextMeshProUGUI TxtLevel;
    public TMPro.TextMeshProUGUI TxtRarity;
    public TMPro.TextMeshProUGUI TxtSkinName;
    public TMPro.TextMeshProUGUI TxtDescription;
    public TMPro.TextMeshProUGUI TxtName;
    public TMPro.TextMeshProUGUI TxtHeroTypeName;

    public TMPro.TextMeshProUGUI TxtHPPlus;
    public TMPro.TextMeshProUGUI TxtDEFPlus;
    public TMPro.TextMeshProUGUI TxtATKPlus;
    public TMPro.TextMeshProUGUI TxtATKPlus1;
    public TMPro.TextMeshProUGUI TxtSPDPlus;
    public RectTransform bgPlusInfo;
    public CurrencyViewer CurrencyViewer1;
    public CurrencyViewer CurrencyViewer2;
    public TMPro.TextMeshProUGUI TxtPrice1;
    public TMPro.TextMeshProUGUI TxtPrice2;
    public TMPro.TextMeshProUGUI Txt_btnBuy;
    public AnimButton btnBuy;
    /// <summary>
    /// Sprites read by GetSpriteTypeHero by fixed slot: 0 Attack, 1 Balanced, 2 Defence, 3 Magic, 4
    /// Support, 5 Rainbow.
    /// </summary>
    public List<Sprite> HeroTypeList = new List<Sprite>(5);
    [TooltipAttribute("list of Sprite known as type of hero")]
    public Image ImgHeroType;
    /// <summary>
    /// The single hero model view this screen keeps. It is created on the first non-null hero,
    /// reactivated for later ones, and destroyed when the screen hides.
    /// </summary>
    private ViewBase _heroViewBase;
    private HeroAnimationView _heroAnimationView;

    public override void HeroChanged(HeroAnimationViewModel arg1)
    {
        // Runs before the null check, so a null hero also hides the info panel.
        OnUpdateUI(arg1);
        if (arg1 == null)
        {
            if (_heroViewBase != null)
            {
                ViewBase.SetActive(_heroViewBase.gameObject, false);
            }
        }
        else
        {
            if (_heroViewBase == null)
            {
                // Created only once, at 2.2 times scale under TransHeroHolder; later heroes reuse
                // this view instead of instantiating the prefab again.
                _heroViewBase = ViewBase.InitView(this, GoHeroAnimPrefab, arg1, Vector3.zero, new Vector3(2.2f, 2.2f, 1), TransHeroHolder, true);
            }
            else
            {
                ViewBase.SetActive(_heroViewBase.gameObject.transform, true);
            }

            // The prefab's view must be a HeroAnimationView or this cast throws. The animation is
            // reloaded with the new hero each time, whether the view was just created or
            // reactivated.
            HeroAnimationView _heroAnimationView = (HeroAnimationView)_heroViewBase;
            _heroAnimationView.ExecuteOnLoadAnimation(arg1.Hero);
        }
    }

    public override ViewBase HeroSkinIconsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // Each skin icon view model gets its own view instance.
        return this.InstantiateView(viewModel);
    }

    public override void HeroSkinIconsAdded(ViewBase view)
    {
    }

    public override void HeroSkinIconsRemoved(ViewBase view)
    {
        // Removed icons have their game objects destroyed outright.
        Destroy(view.gameObject);
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    void OnUpdateUI(HeroAnimationViewModel heroAnimation)
    {
        // Hides the info panel when there is no hero. Otherwise it fills the type icon, localized
        // type name, level, rarity and name, and blanks skin name and description until
        // ShowStatsSkinValue fills them.
        if (heroAnimation == null || heroAnimation.Hero == null)
        {
            Utilities.SetActiveScale(InfoPanel, false);
            return;
        }

        Utilities.SetActiveScale(InfoPanel, true);
        ViewBase.SetImage(ImgHeroType, GetSpriteTypeHero(heroAnimation.Hero.Master.Type));
        // The key is built from the enum's name, e.g. HeroType_Attack for an Attack hero.
        var txtHeroTypeName = Localize.Get("HeroType_" + heroAnimation.Hero.Master.Type);
        Utilities.SetText(TxtHeroTypeName, txtHeroTypeName);
        if (heroAnimation.Hero != null)
        {
            Utilities.SetText(TxtLevel, heroAnimation.Hero.Level, Localize.Get("LevelFormat"));
            // Rarity is converted to an integer and shown through the StarParam localized format.
            Utilities.SetText(TxtRarity, heroAnimation.Hero.Rarity.ToInt(), Localize.Get("StarParam"));

            var heroStat = heroAnimation.Hero.HeroAttr;
            Utilities.SetText(TxtName, heroStat.Name, FORMAT_HERO_NAME);
            Utilities.SetText(TxtSkinName, string.Empty);
            Utilities.SetText(TxtDescription, string.Empty);
        }

        // Viewer 1 always shows ruby and viewer 2 topaz, matching TxtPrice1 and TxtPrice2 set in
        // UpdateHeroSaleInfo.
        CurrencyViewer1.SetType(CurrencyType.Ruby);
        CurrencyViewer2.SetType(CurrencyType.Topaz);
    }
    private Sprite GetSpriteTypeHero(HeroType type)
    {
        // A null or empty list returns null instead of indexing.
        if (HeroTypeList == null || HeroTypeList.Count == 0)
        {
            return null;
        }
        // Each type reads a fixed slot, so the sprites must be ordered as listed on HeroTypeList.
        // A list shorter than the slot asked for, e.g. three entries for a Support hero at slot 4,
        // throws ArgumentOutOfRangeException. Any other type returns null.
        switch (type)
        {
            case HeroType.Attack:
                return HeroTypeList[0];
            case HeroType.Balanced:
                return HeroTypeList[1];
            case HeroType.Defence:
                return HeroTypeList[2];
            case HeroType.Magic:
                return HeroTypeList[3];
            case HeroType.Support:
                return HeroTypeList[4];
            case HeroType.Rainbow:
                return HeroTypeList[5];
            default:
                return null;
        }

    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // On show, the info panel is cleared first, then the view model is asked to initialize its
        // common data. InitCommonModelExecuted follows with the sale refresh.
        if (arg1)
        {
            OnUpdateUI(null);
            SkinShop.Execute(new InitCommonModelCommand());
        }
        else
        {
            // Hiding releases the hero model, so a later HeroChanged must build or reactivate it
            // again.
            DestroyHeroAnimtion(ref _heroViewBase);
        }
    }

    private void DestroyHeroAnimtion(ref ViewBase viewBase)
    {
        // The field is passed by ref and forwarded by ref, so DestroyViewBase works on the
        // caller's own variable. The animation is unloaded before the view is destroyed.
        if (viewBase != null)
        {
            HeroAnimationView _heroAnimationView = (HeroAnimationView)viewBase;
            _heroAnimationView.ExecuteOnUnloadAnimation();
            ViewBase.DestroyViewBase(ref viewBase);
        }
    }
    public override void InitCommonModelExecuted(InitCommonModelCommand command)
    {
        base.InitCommonModelExecuted(command);
        // Refreshes sale info once the init command has run on the view model.
        UpdateHeroSaleInfo();
    }

    public override void CurentSelectSkinChanged(HeroSkinIconForSaleViewModel arg1)
    {
        base.CurentSelectSkinChanged(arg1);
        // Each change of the selected skin refreshes the buy button, prices and stats.
        UpdateHeroSaleInfo();
    }

    void UpdateHeroSaleInfo()
    {
        // Each part refreshes on its own: the button and prices are skipped when their source is
        // null, and a null LastSkin returns early, leaving the stat panel as it was.
        if (SkinShop.CurentSelectSkin != null)
        {
            // A bought skin shows the Bought label and disables the button, so it cannot be bought
            // again from here.
            Txt_btnBuy.text = SkinShop.CurentSelectSkin.isBought ? Localize.Get("ShopMenu_Bought") : Localize.Get("ShopMenu_Buy");
            btnBuy.Interactable = !SkinShop.CurentSelectSkin.isBought;
        }
        MasterAvatarSaleInfo currentSaleSkin = SkinShop.currentSaleSkin;

        if (currentSaleSkin != null)
        {
            // Prices show as a multiplier mark and number, e.g. × 300 for a ruby price of 300.
            TxtPrice1.text = "× " + currentSaleSkin.RubyPrice;
            TxtPrice2.text = "× " + currentSaleSkin.TopazPrice;
        }

        if (SkinShop.LastSkin == null)
        {
            return;
        }

        // The SkinId of LastSkin is looked up in master data to get the skin's fixed and
        // randomized stats.
        var skin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(SkinShop.LastSkin.SkinId);
        ShowStatsSkinValue(skin);
    }

    /// <summary>
    /// Check du Topaz va Ruby khi mua Skin
    /// </summary>
    /// <returns> 2.Du Ruby va du Topaz, 1.du ruby, 0.fail du ruby</returns>
    public int CheckEnoughTopazAndRuby()
    {
        // Ruby is the sum of bought and free ruby, and topaz is checked only when ruby suffices,
        // so 0 says nothing about topaz. E.g. 30 bought plus 20 free against a price of 50 passes,
        // then 10 topaz against 15 returns 1. Reads currentSaleSkin without a null check.
        var userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
        //check bang ruby
        bool enoughRuby = (userMoney.BoughtRuby + userMoney.FreeRuby >= SkinShop.currentSaleSkin.RubyPrice);
        if (enoughRuby)
        {
            //check tiep topaz
            bool enoughTopaz = (userMoney.Topaz >= SkinShop.currentSaleSkin.TopazPrice);
            if (enoughTopaz)
            {
                return 2;
            }

            return 1;
        }

        return 0;
    }

    public void ClickBuySkinAction()
    {
        // Only a result of 2 leads to a purchase; 1 and 0 both open the lack-of-money popup.
        int result = CheckEnoughTopazAndRuby();
        if (result == 2)
        {
            // Owning the hero changes only the confirmation text; both branches send the same
            // request and handle success the same way.
            if (!Service<HeroService>.Instance.HasHero(SkinShop.UserHero.MasterId))
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand()
                {
                    ContentType = typeof(ConfirmPopupSystemViewModel),
                    OnCreatedViewModel = vm1 =>
                    {
                        var popup = vm1 as ConfirmPopupSystemViewModel;
                        if (popup != null)
                        {
                            popup.TextAlign = TextAlign.Mid;
                            popup.Content = Localize.Get("ShopSkinNotOwnHeroConfirm");
                            popup.TextYes = Localize.Get("YES_BUTTON");
                            popup.TextNo = Localize.Get("NO_BUTTON");
                            popup.CallbackYes = () =>
                            {
                                // The ids come from SkinShop when Yes is pressed, not when Buy was
                                // clicked.
                                var request = new ShopBuySkinRequest();
                                request.heroAvatarShopItemId = SkinShop.shopItem.Id;
                                request.avatarId = SkinShop.currentSaleSkin.AvatarId;

                                request.Request<ShopBuySkinResponse>(c =>
                                        {
                                            Debug.Log("buy success");
                                            // The skin is read from the user hero after the
                                            // response arrives. If CurrentHeroSkin is null, no
                                            // screen opens.
                                            var boughtSkin = SkinShop.UserHero.CurrentHeroSkin;
                                            if (boughtSkin != null)
                                            {
                                                // Held in locals so the screen's creation callback
                                                // uses the values read at success time.
                                                var owner = SkinShop.UserHero;

                                                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                                                {
                                                    ContentType = typeof(ShowNewHeroViewModel),
                                                    OnCreatedViewModel = vm =>
                                                    {
                                                        var screen = vm as ShowNewHeroViewModel;
                                                        if (screen != null)
                                                        {
                                                            screen.NewSkinHero = boughtSkin.SkinName;
                                                            screen.Title = Localize.Get("NewSkinBought");
                                                            screen.Background = "SkinShopBackground";
                                                            screen.NewSkinHeroName = boughtSkin.Description;
                                                            screen.UserHero = owner;
                                                        }
                                                    }
                                                });
                                            }
                                        },
                                        error =>
                                        {
                                            Debug.Log(error);
                                        });
                            };
                        }
                    }
                });
                // Returning here keeps the second confirmation popup from opening as well.
                return;
            }

            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(ConfirmPopupSystemViewModel),
                OnCreatedViewModel = vm1 =>
                {
                    var popup = vm1 as ConfirmPopupSystemViewModel;
                    if (popup != null)
                    {
                        popup.TextAlign = TextAlign.Mid;
                        popup.Content = Localize.Get("ShopSkinConfirm");
                        popup.TextYes =  Localize.Get("YES_BUTTON");
                        popup.TextNo = Localize.Get("NO_BUTTON");
                        popup.CallbackYes = () =>
                        {
                            var request = new ShopBuySkinRequest();
                            // Both ids are read at the moment Yes is pressed.
                            request.heroAvatarShopItemId = SkinShop.shopItem.Id; //Id cua bang master_hero_avatar_shop_item
                            request.avatarId = SkinShop.currentSaleSkin.AvatarId; //Id hero sale info

                            request.Request<ShopBuySkinResponse>(c =>
                                    {
                                        Debug.Log("buy success");
                                        //show popup goi y sang skin mới
                                        var _skinHero = SkinShop.UserHero.CurrentHeroSkin;
                                        if (_skinHero != null)
                                        {
                                            var _userHero = SkinShop.UserHero;

                                            // Opens the new-skin screen with the skin's name,
                                            // description and owning hero, over the skin shop
                                            // background.
                                            uFrameKernel.Instance.Publish(new OpenScreenCommand()
                                            {
                                                ContentType = typeof(ShowNewHeroViewModel),
                                                OnCreatedViewModel = vm =>
                                                {
                                                    var screen = vm as ShowNewHeroViewModel;
                                                    if (screen != null)
                                                    {
                                                        screen.NewSkinHero = _skinHero.SkinName;
                                                        screen.Title = Localize.Get("NewSkinBought");
                                                        screen.Background = "SkinShopBackground";
                                                        screen.NewSkinHeroName = _skinHero.Description;
                                                        screen.UserHero = _userHero;
                                                    }
                                                }
                                            });
                                        }
                                    },
                                    error =>
                                    {
                                        Debug.Log(error);

                                   });
                        };
                    }
                }
            });
        }
        else
        {
            //show pop buy ruby
            uFrameKernel.Instance.Publish(new OpenPopupCommand()
            {
                ContentType = typeof(ConfirmPopupSystemViewModel),
                OnCreatedViewModel = vm1 =>
                {
                    // Any result below 2, including 1 where ruby suffices but topaz does not,
                    // points the player to the Ruby shop tab.
                    var popup = vm1 as ConfirmPopupSystemViewModel;
                    if (popup != null)
                    {
                        popup.TextAlign = TextAlign.Mid;
                        popup.Content = Localize.Get("ShopSkinLackMoney");
                        popup.TextNo = Localize.Get("HelpUserStrengthen_Back");
                        popup.TextYes = Localize.Get("ShopMenu");
                        popup.CallbackYes = () =>
                        {
                            Debug.Log("click yes");

                            // Switches the tab on an existing shop menu right away, and again
                            // through AfterShow on the opened screen, so Ruby is selected in both
                            // cases.
                            if (ShopMenuView.Instance != null)
                            {
                                ShopMenuView.Instance.ExecuteChangeShopTab(ShopTabType.Ruby);
                            }

                            Publish(new OpenScreenCommand()
                            {
                                ContentType = typeof(ShopMenuViewModel),
                                AfterShow = vm =>
                                {
                                    var screen = vm as ShopMenuViewModel;
                                    if (screen != null)
                                    {
                                        screen.ExecuteChangeShopTab(ShopTabType.Ruby);
                                    }
                                },
                                KeepPrevious = false
                            });
                        };
                    }
                }
            });
        }
    }

    void HidePlusText()
    {
        // Hides every bonus row before ShowStatsSkinValue reopens only the rows it fills.
        SetActivePlusInfoText(TxtATKPlus.transform);
        SetActivePlusInfoText(TxtATKPlus1.transform);
        SetActivePlusInfoText(TxtDEFPlus.transform);
        SetActivePlusInfoText(TxtHPPlus.transform);
        SetActivePlusInfoText(TxtSPDPlus.transform);
    }

    void SetActivePlusInfoText(Transform t, bool show = false) 
    {
        if (t != null)
        {
            // Toggles the parent, so the text and its row change together. show defaults to false,
            // and a null transform is ignored.
            t.parent.gameObject.SetActive(show);
        }
    }

    void ShowStatsSkinValue(MasterHeroSkin skin)
    {
        // Fixed stats apply first and randomized stats second, so a randomized stat of the same
        // type overwrites the fixed one's text. Only the From value is shown.
        var fixedStat = skin.FixedStats;
        var randomStat = skin.RandomizedStats;

        // The name comes from the selected user hero, replacing what OnUpdateUI wrote for the
        // animated hero.
        Utilities.SetText(TxtName, SkinShop.UserHero.HeroAttr.Name, FORMAT_HERO_NAME);
        Utilities.SetText(TxtSkinName, skin.Description);
        Utilities.SetText(TxtDescription, skin.SkinDescription);

        HidePlusText();

        int count = 0;

        foreach (var stat in fixedStat)
        {
            // Unit stats show as a plain plus, other value types as a percentage: a From of 5
            // gives +5 or +5%.
            var statType = EquipService.ValueTypeOf(stat.StatType);
            switch (stat.StatType)
            {
                // MaxHP and CurrentHP share the HP row; when both are present, the later one wins.
                case StatType.MaxHP:
                case StatType.CurrentHP:
                    TxtHPPlus.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                    SetActivePlusInfoText(TxtHPPlus.transform, true);
                    count++;
                    break;
                case StatType.Def:
                    TxtDEFPlus.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                    SetActivePlusInfoText(TxtDEFPlus.transform, true);
                    count++;
                    break;
                case StatType.MagicAtk:
                    // Magic attack shows only for Magic-subtype heroes and physical attack only
                    // for Physic ones, each in its own row; other stat types are skipped.
                    if (SkinShop.UserHero.Master.SubType == HeroSubType.Magic)
                    {
                        TxtATKPlus1.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                        SetActivePlusInfoText(TxtATKPlus1.transform, true);
                        count++;
                    }
                    break;
                case StatType.PhysicAtk:
                    if (SkinShop.UserHero.Master.SubType == HeroSubType.Physic)
                    {
                        TxtATKPlus.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                        SetActivePlusInfoText(TxtATKPlus.transform, true);
                        count++;
                    }
                    break;
                case StatType.Speed:
                    TxtSPDPlus.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                    SetActivePlusInfoText(TxtSPDPlus.transform, true);
                    count++;
                    break;
                default:
                    break;
            }
        }
        foreach (var stat in randomStat)
        {
            // Same mapping as the fixed-stat loop, applied to randomized stats.
            var statType = EquipService.ValueTypeOf(stat.StatType);

            switch (stat.StatType)
            {
                case StatType.MaxHP:
                case StatType.CurrentHP:
                    TxtHPPlus.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                    SetActivePlusInfoText(TxtHPPlus.transform, true);
                    count++;
                    break;
                case StatType.Def:
                    TxtDEFPlus.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                    SetActivePlusInfoText(TxtDEFPlus.transform, true);
                    count++;
                    break;
                case StatType.MagicAtk:
                    if (SkinShop.UserHero.Master.SubType == HeroSubType.Magic)
                    {
                        TxtATKPlus1.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                        SetActivePlusInfoText(TxtATKPlus1.transform, true);
                        count++;
                    }
                    
                    break;
                case StatType.PhysicAtk:
                    if (SkinShop.UserHero.Master.SubType == HeroSubType.Physic)
                    {
                        TxtATKPlus.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                        SetActivePlusInfoText(TxtATKPlus.transform, true);
                        count++;
                    }
                    break;
                case StatType.Speed:
                    TxtSPDPlus.text = (statType == StatValueType.Unit) ? "+" + stat.From : "+" + stat.From + "%";
                    SetActivePlusInfoText(TxtSPDPlus.transform, true);
                    count++;
                    break;
                default:
                    break;
            }
        }
    }
}
