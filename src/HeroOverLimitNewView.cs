/*
 * Drives the hero over-limit screen. When the screen becomes visible, it runs the over-limit
 * tutorial if that tutorial is unfinished and asks the view model to initialise; when the screen
 * hides, it destroys the two hero icon views. The base slot and the material slot each hold one
 * icon view, built from goHeroIconPrefab on the first non-null hero. After that the view is
 * reused: it is rebound and re-initialised on later changes and hidden when the hero is cleared.
 * Holy water entries are instantiated from goMaterialPrefab and destroyed on removal, while the
 * price, success rate and tab commands update the texts and the ComboTab.
 */
using System;
using TMPro;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HeroOverLimitNewView : HeroOverLimitNewViewBase
{
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transBaseHero;
    public Transform transMaterialHero;

    [Tooltip("Hero Skeleton Prefab to clone when ViewModel has created")]
    public GameObject goHeroIconPrefab;
    public GameObject goMaterialPrefab;
    [Header("UI to show information ")]
    public TextMeshProUGUI txtPrice;
    public Text txtSuccess;

    [Header("")]
    [Tooltip("Component to handle switch between 2 tabs")]
    public ComboTab mainComboTab;
    /// <summary>
    /// Icon view shown under transBaseHero; it is created on the first non-null base hero and
    /// reused for later heroes instead of being instantiated again.
    /// </summary>
    private ViewBase _baseViewBaseHero;
    /// <summary>
    /// Icon view for the material slot under transMaterialHero, managed the same way as the base
    /// icon in MaterialHeroChanged.
    /// </summary>
    private ViewBase _matViewBaseHero;

    public override ViewBase HolyWaterListCreateView(ViewModel viewModel)
    {
        // Each holy water entry gets its own instance of goMaterialPrefab bound to that entry's
        // view model; HolyWaterListRemoved destroys it again.
        return InstantiateView(goMaterialPrefab, viewModel);
    }

    public override void HolyWaterListAdded(ViewBase view)
    {

    }

    public override void HolyWaterListRemoved(ViewBase view)
    {
        // Destroys the whole GameObject of the removed entry so no child remains for an entry that
        // has left the list.
        Destroy(view.gameObject);
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    private void OnUnloadAnim(ViewBase viewBase)
    {
        if (viewBase != null)
        {
            Destroy(viewBase.gameObject);
            viewBase = null;
        }
    }
    public override void AfterBind()
    {
        base.AfterBind();
    }

    // Call by Web server Button
    public void OnWebView()
    {
        // Opens the help page whose address is read from the common master settings.
        Service<NewsService>.Instance.OpenWebPage(Service<MasterSettingService>.Instance.SettingCommon.PageHeroOverlimit);
    }

    // Call by Popup Button
    public void ResetDefault()
    {
        // Nothing happens when no base hero is chosen. Otherwise the icon status returns to Normal
        // on the hero data and on its view model, if it has one. The base hero is then cleared by
        // running OnSetBaseHero with null, which OnSetBaseHeroExecuted answers by hiding the base
        // icon.
        if (HeroOverLimitNew.BaseHero != null)
        {
            if (HeroOverLimitNew.BaseHero.Data.ViewModel != null)
            {
                HeroOverLimitNew.BaseHero.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
            }
            HeroOverLimitNew.BaseHero.Data.IconStatus = HeroIconStatusType.Normal;
            HeroOverLimitNew.ExecuteOnSetBaseHero(null);
        }
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        // On show, the tutorial step runs only if it is not yet finished and the model is then
        // initialised; on hide, both icon views are destroyed.
        if (arg1)
        {
            Service<TutorialService>.Instance.ExecuteIfNotFinished(TutorialDefine.Overlimit, null, null);
            HeroOverLimitNew.ExecuteInitModel();
        }
        else
        {
            OnUnloadAnim(_baseViewBaseHero);
            OnUnloadAnim(_matViewBaseHero);
        }
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Notifies the tutorial service once the screen has been shown, separately from the
        // tutorial run started in VisibleChanged.
        Service<TutorialService>.Instance.NotifyShow(TutorialTrigger.ShowOverlimitScreen);
    }

    public override void BaseHeroChanged(HeroIconViewModel arg1)
    {
        if (arg1 != null)
        {
            if (_baseViewBaseHero == null)
            {
                // First non-null hero: the icon is instantiated, activated, parented to
                // transBaseHero and given zero local position and unit scale, so it sits on the
                // anchor whatever the prefab's own transform is.
                _baseViewBaseHero = InstantiateView(goHeroIconPrefab, arg1);
                GameObject objHeroIcon = _baseViewBaseHero.gameObject;
                objHeroIcon.SetActive(true);
                objHeroIcon.transform.SetParent(transBaseHero);
                objHeroIcon.transform.localPosition = Vector3.zero;
                objHeroIcon.transform.localScale = Vector3.one;
            }
            else
            {
                // Later heroes reuse the view: it is reactivated, given the new view model and
                // hero, and its init command runs so the icon shows the new hero.
                SetActive(_baseViewBaseHero.gameObject, true);
                HeroIconView viewHeroIcon = ((HeroIconView)_baseViewBaseHero);
                viewHeroIcon.ViewModelObject = arg1;
                viewHeroIcon.HeroIcon.Hero = arg1.Hero;
                viewHeroIcon.HeroIcon.ExecuteOnInitHeroIcon();
            }
        }
        else
        {
            // A null hero only hides the icon; the view object is kept for the next hero.
            if (_baseViewBaseHero != null)
            {
                ViewBase.SetActive(_baseViewBaseHero.gameObject, false);
            }
        }
    }

    public override void SuccessRateChanged(float arg1)
    {
        // The rate is written through the localised PERCENT_FORMAT pattern.
        SetText(txtSuccess, arg1.ToString(), Localize.Get("PERCENT_FORMAT"));
    }

    public override void PriceChanged(Decimal arg1)
    {
        // The price is shown as plain text through the {0} pattern.
        Utilities.SetText(txtPrice, arg1.ToString(), "{0}");
    }

    public override void NewUserHeroChanged(UserHero arg1)
    {
    }


    public override void OldUserHeroChanged(UserHero arg1)
    {
    }

    public override void OnSetBaseHeroExecuted(OnSetBaseHeroCommand command)
    {
        // Only the clearing case, a null argument, is handled here by hiding the base icon; a
        // non-null hero is shown through BaseHeroChanged.
        if (command.Argument == null)
        {
            if (_baseViewBaseHero != null)
            {
                SetActive(_baseViewBaseHero.gameObject, false);
            }
        }
    }

    public override void OnAddMaterialExecuted(OnAddMaterialCommand command)
    {
        // Matches the base handler: a null argument hides the material icon if it exists.
        if (command.Argument == null)
        {
            if (_matViewBaseHero != null)
            {
                SetActive(_matViewBaseHero.gameObject, false);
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
        // Sets the description box to the base tab text and activates tab index 0; the material
        // tab uses index 1.
        HeroOverLimitNew.ExecuteOnChangBoxDescription(Localize.Get("SPECT_OVERLIMIT_BASE_TAB"));
        mainComboTab.OnActiveTabAt(0);
    }

    public override void OnMaterialTabExecuted(OnMaterialTabCommand command)
    {
        HeroOverLimitNew.ExecuteOnChangBoxDescription(Localize.Get("SPECT_OVERLIMIT_MATERIAL_TAB"));
        mainComboTab.OnActiveTabAt(1);
    }

    public override void MaterialHeroChanged(HeroIconViewModel arg1)
    {
        // The base handler runs first. The material icon is then created, refreshed or hidden
        // exactly as the base icon is in BaseHeroChanged, but under transMaterialHero.
        base.MaterialHeroChanged(arg1);
        if (arg1 != null)
        {
            if (_matViewBaseHero == null)
            {
                _matViewBaseHero = InstantiateView(goHeroIconPrefab, arg1);

                GameObject objHeroIcon = _matViewBaseHero.gameObject;
                objHeroIcon.SetActive(true);
                objHeroIcon.transform.SetParent(transMaterialHero);
                objHeroIcon.transform.localPosition = Vector3.zero;
                objHeroIcon.transform.localScale = Vector3.one;
            }
            else
            {
                SetActive(_matViewBaseHero.gameObject, true);
                HeroIconView viewMatIcon = ((HeroIconView)_matViewBaseHero);
                viewMatIcon.ViewModelObject = arg1;
                viewMatIcon.HeroIcon.Hero = arg1.Hero;
                viewMatIcon.HeroIcon.ExecuteOnInitHeroIcon();
            }
        }
        else
        {
            if (_matViewBaseHero != null)
            {
                ViewBase.SetActive(_matViewBaseHero.gameObject, false);
            }
        }
    }
}
