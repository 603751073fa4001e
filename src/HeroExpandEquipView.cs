using System;


using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Attributes;

using UnityEngine;
using UnityEngine.UI;

using TMPro;

/// <summary>
/// Handle event to create hero icon(both normal HeroIconView or BigHeroIcon) and can switch between 2 tab
/// </summary>
/// <example>
/// On Database
/// Expand equip ui
/// Click Menu-Expand equip when data empty
/// Click back button on left bottom, it will return home -> expand equip(flow is the same as HeroPromoteView)
/// </example>
public class HeroExpandEquipView : HeroExpandEquipViewBase {
    #region member

    /// <summary>
    /// Transform to hold postion of hero animation when it was created
    /// </summary>
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform TransBaseHero;

    /// <summary>
    /// Transform to hold postion of hero animation when it was created
    /// </summary>
    public Transform TransMaterialHero;

    /// <summary>
    /// Hero Skeleton Prefab to clone when ViewModel has created
    /// </summary>
    [Tooltip("Hero Skeleton Prefab to clone when ViewModel has created")]
    public GameObject GoHeroIconPrefab;

    /// <summary>
    /// Animation to display when switching tab
    /// </summary>
    private ViewBase _baseViewBaseHero;
    private ViewBase _matViewBaseHero;


    /// <summary>
    /// UI to display information(price), see more at wire-frame specification
    /// </summary>
    [Header("UI to show information ")]
    public Text TxtPrice;
    public Text TxtSuccess;
    public Transform RainbowParent;

    /// <summary>
    /// Component to handle switch between 2 tabs
    /// </summary>
    [Header("")]
    [Tooltip("Component to handle switch between 2 tabs")]
    public ComboTab MainComboTab;

    private MaterialView _rainbowView;

    #endregion

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if(arg1)
        {
            HeroExpandEquip.ExecuteInitModel();
        }
        else
        {
            // Hiding the screen destroys both hero icon objects, but the fields still hold the
            // destroyed views; Unity's overloaded null check then treats them as null, so the next
            // show builds fresh icons.
            OnUnloadAnim(_baseViewBaseHero);
            OnUnloadAnim(_matViewBaseHero);
        }
    }

    /// <summary>
    /// Unload animation created from UI on Backward Animation, or when close ui
    /// </summary>
    private void OnUnloadAnim(ViewBase viewBase)
    {
        if (viewBase != null)
        {
            Destroy(viewBase.gameObject);
        }
    }

    /// <summary>
    /// Create HeroIcon or BigHeroIcon after ViewModel created(allow to change HeroIcon style by XML)
    /// </summary>
    public override void BaseHeroChanged(HeroIconViewModel arg1)
    {
        if (arg1 == null)
        {
            if (_baseViewBaseHero != null)
            {
                // A null hero only hides the icon, keeping it alive for reuse when the next base
                // hero is picked.
                ViewBase.SetActive(_baseViewBaseHero.gameObject, false);
            }
        }
        else
        {
            // first time
            if (_baseViewBaseHero == null)
            {
                // The icon view is built once and reused; later changes only rebind its view model
                // and hero and re-run the icon init, so each screen never holds more than one base
                // icon.
                _baseViewBaseHero = InstantiateView(GoHeroIconPrefab, arg1);
                var go = _baseViewBaseHero.gameObject;
                go.SetActive(true);
                // The parent is set after instantiation, then position and scale are reset so the
                // icon sits at the anchor's origin at its native size whatever the anchor's
                // transform.
                go.transform.SetParent(TransBaseHero);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }
            else
            {
                ViewBase.SetActive(_baseViewBaseHero.gameObject, true);
                ((HeroIconView)_baseViewBaseHero).ViewModelObject = arg1;
                ((HeroIconView)_baseViewBaseHero).HeroIcon.Hero = arg1.Hero;
                ((HeroIconView)_baseViewBaseHero).HeroIcon.ExecuteOnInitHeroIcon();
            }                
        }
        
    }

    public override void SuccessRateChanged(float arg1)
    {
        // The success rate is formatted with the localized percent pattern.
        SetText(TxtSuccess, arg1, Localize.Get("PERCENT_FORMAT"));
    }
    public override void PriceChanged(decimal arg1)
    {
        Utilities.SetText(TxtPrice, arg1,Localize.Get("GOLD_FORMAT"));
    }
    public override void NewUserHeroChanged(UserHero arg1)
    {

    }

    public override void OldUserHeroChanged(UserHero arg1)
    {

    }

    public override void OnSetBaseHeroExecuted(OnSetBaseHeroCommand command)
    {
        // Only a cleared selection is handled here; a non-null argument is left to
        // BaseHeroChanged.
        if (command.Argument == null)
        {
            if(_baseViewBaseHero != null)
            {
                ViewBase.SetActive(_baseViewBaseHero.gameObject, false);
            }
        }
    }

    public override void OnAddMaterialExecuted(OnAddMaterialCommand command)
    {
        if (command.Argument == null)
        {
            if (_matViewBaseHero != null)
            {
                ViewBase.SetActive(_matViewBaseHero.gameObject, false);
            }
        }
    }

    public override void OnLoadBaseAnimationExecuted(OnLoadBaseAnimationCommand command)
    {
    }

    public override void OnLoadMaterialAnimationExecuted(OnLoadMaterialAnimationCommand command)
    {   
    }

    public override void OnBaseTabExecuted(OnBaseTabCommand command)
    {
        HeroExpandEquip.ExecuteOnChangBoxDescription(Localize.Get("SPECT_EXPAND_EQUIP_BASE_TAB"));
        // Tab index 0 is the base tab and 1 the material tab; the description text is changed
        // before the tab switch.
        MainComboTab.OnActiveTabAt(0);
    }

    /// <summary>
    /// Default select the second tab
    /// </summary>
    public override void OnMaterialTabExecuted(OnMaterialTabCommand command)
    {
        HeroExpandEquip.ExecuteOnChangBoxDescription(Localize.Get("SPECT_EXPAND_EQUIP_MATERIAL_TAB"));
        MainComboTab.OnActiveTabAt(1);

        // The popup opens only when a base hero with data is set and the material box has no
        // entries, so opening the tab with no base hero chosen shows no warning.
        if (HeroExpandEquip.BaseHero != null && HeroExpandEquip.BaseHero.Hero != null && HeroExpandEquip.HeroBox.IsListEmpty)
        {
            // The popup action is empty, so pressing the button only dismisses the popup.
            Publish(new OpenRetryPopupCommand() { Content = Localize.Get("EQUIP_EXPAND_NO_MATERIAL"), ButtonName = Localize.Get("OK_BUTTON"), Action = () => { } });
        }
    }

    public override void MaterialHeroChanged(HeroIconViewModel arg1)
    {
        if (arg1 == null)
        {
            if (_matViewBaseHero != null)
            {
                ViewBase.SetActive(_matViewBaseHero.gameObject, false);
            }
        }
        else
        {
            if (_matViewBaseHero == null)
            {
                _matViewBaseHero = InstantiateView(GoHeroIconPrefab, arg1);
                var go = _matViewBaseHero.gameObject;
                go.SetActive(true);
                go.transform.SetParent(TransMaterialHero);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }
            else
            {
                ViewBase.SetActive(_matViewBaseHero.gameObject, true);
                ((HeroIconView)_matViewBaseHero).ViewModelObject = arg1;
                ((HeroIconView)_matViewBaseHero).HeroIcon.Hero = arg1.Hero;
                ((HeroIconView)_matViewBaseHero).HeroIcon.ExecuteOnInitHeroIcon();
            }
        }
    }

    public override void RainbowPriceChanged(MaterialViewModel arg1)
    {
        base.RainbowPriceChanged(arg1);
        // A null view model leaves the existing view as it is; it is neither hidden nor destroyed.
        if(arg1 != null)
        {
            // create only once
            if (_rainbowView == null)
            {
                // The view is looked up by the name "MaterialInExpand" rather than a prefab field,
                // and it is created only once; later price changes just swap its view model.
                _rainbowView = InstantiateView("MaterialInExpand", arg1) as MaterialView;
                _rainbowView.transform.SetParent(RainbowParent);
                _rainbowView.transform.localPosition = Vector3.zero;
                _rainbowView.transform.localScale = Vector3.one;
            }
            else
            {
                _rainbowView.ViewModelObject = arg1;
            }
        }
    }
}
