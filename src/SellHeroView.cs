/*
 * Drives the sell-hero screen. Showing it starts the sell tutorial if that is unfinished,
 * initialises the hero box and sets its title; after the show, it loads heroes and opens a waiting
 * popup unless that tutorial is running. Hiding it switches the box's expand-slot type back to
 * Hero. Tab commands swap the box description and the active ComboTab tab, filter buttons under
 * GoFilterGroup send rarity or gold filters, and list changes instantiate or destroy hero icon
 * views. Totals and the slot count are written to text labels.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine.Events;

public class SellHeroView : SellHeroViewBase
{
    [Header("UI for sell hero")]
    public TMPro.TextMeshProUGUI txtTotalOnMax;
    public Text TxtMaxHeroSlot;
    public TextMeshProUGUI TxtTotalGold;
    public TextMeshProUGUI TxtTotalTopaz;

    [Tooltip("gameobject that contain filter")]
    public GameObject GoFilterGroup;

    [Tooltip("prefab for icon")]
    public GameObject goHeroIconPrefab;

    [Header("")]
    [Tooltip("Component to handle switch between 2 tabs")]
    public ComboTab mainComboTab;

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            Service<TutorialService>.Instance.ExecuteIfNotFinished(TutorialDefine.SellHero);
            
            SellHero.ExecuteOnInitBoxModel();

            SellHero.ExecuteChangeBoxDescription(Localize.Get("HeroBox_Title"));
        }
        else
        {
            if (SellHero.HeroBox != null)
                SellHero.HeroBox.CurrentExpandSlotType = ExpandSlotType.Hero;
        }
    }

    public override void AfterShow()
    {
        base.AfterShow();

        if (SellHero.HeroBox != null)
        {
            // Hero loading and the waiting popup are skipped while the sell tutorial runs, but the
            // show notification to the tutorial service is sent in both cases.
            if (!Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.SellHero))
            {
                SellHero.HeroBox.ExecuteOnLoadHero();

                uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
            }
        }
        Service<TutorialService>.Instance
            .NotifyShow(TutorialTrigger.ShowSellHeroScreen);
    }
    public override void ChangeHeroTabExecuted(ChangeHeroTabCommand command)
    {
        base.ChangeHeroTabExecuted(command);

        SellHero.ExecuteChangeBoxDescription(Localize.Get("HeroBox_Title"));

        SetTabAt(0);
    }
    public override void ChangeHeroMaterialTabExecuted(ChangeHeroMaterialTabCommand command)
    {
        base.ChangeHeroMaterialTabExecuted(command);

        SellHero.ExecuteChangeBoxDescription(Localize.Get("HeroMaterial"));

        SetTabAt(1);
    }

    /// <summary>
    /// Index 0 is the hero tab and 1 the material tab, matching the two tab commands above; without
    /// a ComboTab nothing happens.
    /// </summary>
    private void SetTabAt(int index)
    {
        if (mainComboTab != null)
        {
            mainComboTab.OnActiveTabAt(index);
        }
    }

    public override void AfterBind()
    {
        base.AfterBind();
        if (GoFilterGroup != null)
        {
            // Passing true includes inactive buttons, so hidden buttons still get listeners and
            // still count toward each button's index.
            var btnFilters = GoFilterGroup.GetComponentsInChildren<Button>(true);
            for (int i = 0; i < btnFilters.Count(); i++)
            {
                var btn = btnFilters[i];

                //store index value in for loop lifetime
                int index = i + 1;

                //add onclick listener for the corresponding button
                btn.onClick.AddListener(() => { OnInitToggleFilter(index); });
            }
        }

    }

    private void OnInitToggleFilter(int index)
    {
        // Buttons are numbered from 1 in child order: 1 filters RarityType.One, 2 filters
        // RarityType.Two, 3 filters gold heroes, and a fourth or later button does nothing.
        switch (index)
        {
            case 1:
                SellHero.ExecuteOnFilterRarity(RarityType.One);
                break;
            case 2:
                SellHero.ExecuteOnFilterRarity(RarityType.Two);
                break;
            case 3:
                SellHero.ExecuteOnFilterGoldHero();
                break;
        }

    }

    public override ViewBase SellHeroListCreateView(ViewModel viewModel)
    {

        // Each item in the sell list gets its own instance of goHeroIconPrefab bound to that
        // item's view model.
        return InstantiateView(goHeroIconPrefab, viewModel);

    }

    public override void SellHeroListAdded(ViewBase view)
    {
    }

    public override void SellHeroListRemoved(ViewBase view)
    {
        // Removal destroys the whole icon GameObject that SellHeroListCreateView instantiated for
        // the item.
        Destroy(view.gameObject);
    }

    public override void TotalGoldChanged(Decimal arg1)
    {
        // Gold uses the localized GOLD_FORMAT pattern, while topaz and the max slot count use a
        // bare {0}.
        Utilities.SetText(TxtTotalGold, arg1.ToString(), Localize.Get("GOLD_FORMAT"));
    }

    public override void TotalHeroChanged(int arg1)
    {
        
    }

    public override void TotalTopazChanged(Decimal arg1)
    {
        Utilities.SetText(TxtTotalTopaz, arg1.ToString(), "{0}");
    }

    public override void MaxHeroBoxSlotChanged(int arg1)
    {
        SetText(TxtMaxHeroSlot, arg1.ToString(), "{0}");
    }

    public override void OnFilterRarityExecuted(OnFilterRarityCommand command)
    {
        
    }

    public override void OnFilterGoldHeroExecuted(OnFilterGoldHeroCommand command)
    {
        
    }

    public void OnWebView()
    {
        // Opens the sell-hero page named in the common master settings through the news service.
        Service<NewsService>.Instance.OpenWebPage(Service<MasterSettingService>.Instance.SettingCommon.PageSellHero);
    }

}
