/*
 * Drives the hero rank-up screen: showing it asks the view model to initialise, and hiding it
 * destroys the single base hero view. That view is built from goHeroAnimationPrefab on the first
 * non-null base hero, refreshed on later heroes and hidden when the hero is cleared. Holy water
 * entries come from goMaterialPrefab and are destroyed on removal. Button handlers open the help
 * page, clear the chosen hero or open the material list.
 */
using System;
using TMPro;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HeroRankUpNewView : HeroRankUpNewViewBase
{
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transBaseHero;

    [Tooltip("Hero Skeleton Prefab to clone when ViewModel has created")]
    public GameObject goHeroAnimationPrefab;
    public GameObject goMaterialPrefab;

    [Header("Information of hero")]
    public TextMeshProUGUI txtPrice;
    public Text txtSuccess;

    public GameObject PlusIcon;

    public GameObject HolyHolder;

    public GameObject MaterialArrow;

    /// <summary>
    /// Base hero view under transBaseHero; it is set on the first non-null hero and reset to null
    /// by OnUnloadAnim, so the next show builds a fresh one.
    /// </summary>
    private ViewBase _baseHero;

    public override ViewBase HolyWaterListCreateView(ViewModel viewModel)
    {
        return InstantiateView(goMaterialPrefab, viewModel);
    }

    public override void HolyWaterListAdded(ViewBase view)
    {
    }

    public override void HolyWaterListRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override void OnLoadBaseAnimationExecuted(OnLoadBaseAnimationCommand command)
    {
    }

    public override void OnSetBaseHeroExecuted(OnSetBaseHeroCommand command)
    {
    }
  
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
   
    public override void AfterBind()
    {
        base.AfterBind();
    }

    // Call by Web server Button
    public void OnWebView()
    {
        Service<NewsService>.Instance.OpenWebPage(Service<MasterSettingService>.Instance.SettingCommon.PageHeroRankUp);
    }

    // Call by Popup Button
    public void ResetDefault()
    {
        // Skipped when no base hero is set. Otherwise the icon status goes back to Normal on the
        // data and on its view model, if any, and the base hero is cleared by running
        // OnSetBaseHero with null.
        if (HeroRankUpNew.BaseHero != null)
        {
            if (HeroRankUpNew.BaseHero.Data.ViewModel != null)
            {
                HeroRankUpNew.BaseHero.Data.ViewModel.IconStatus = HeroIconStatusType.Normal;
            }
            HeroRankUpNew.BaseHero.Data.IconStatus = HeroIconStatusType.Normal;
            HeroRankUpNew.ExecuteOnSetBaseHero(null);
        }
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            HeroRankUpNew.ExecuteInitModel();
        }
        else
        {
            OnUnloadAnim();
        }
    }

    public override void SuccessRateChanged(float arg1)
    {
        SetText(txtSuccess, arg1.ToString(), Localize.Get("PERCENT_FORMAT"));
    }

    public override void PriceChanged(Decimal arg1)
    {
        Utilities.SetText(txtPrice, arg1.ToString(), "{0}");
    }

    public override void BaseHeroChanged(HeroIconViewModel arg1)
    {
        if (arg1 != null)
        {
            if (_baseHero == null)
            {
                // The new view is parented to transBaseHero with zero local position and unit
                // scale.
                _baseHero = InstantiateView(goHeroAnimationPrefab, arg1);
                GameObject objHeroIcon = _baseHero.gameObject;
                objHeroIcon.SetActive(true);
                objHeroIcon.transform.SetParent(transBaseHero);
                objHeroIcon.transform.localPosition = Vector3.zero;
                objHeroIcon.transform.localScale = Vector3.one;
            }

            // This block runs for a just-created view as well as a reused one, so a new view is
            // also rebound, reactivated and sent its init command.
            if (_baseHero != null)
            {
                SetActive(_baseHero.gameObject, true);
                HeroIconView viewHeroIcon = ((HeroIconView)_baseHero);
                viewHeroIcon.ViewModelObject = arg1;
                viewHeroIcon.HeroIcon.Hero = arg1.Hero;
                viewHeroIcon.HeroIcon.ExecuteOnInitHeroIcon();
            }
        }
        else
        {
            if (_baseHero != null)
            {
                // A null hero hides the view rather than destroying it.
                ViewBase.SetActive(_baseHero.gameObject, false);
            }
        }
    }

    private void OnUnloadAnim()
    {
        // Destroys the view and clears the field, so BaseHeroChanged instantiates a new one after
        // the screen is shown again.
        if (_baseHero != null)
        {
            UnityEngine.Object.Destroy(_baseHero.gameObject);
            _baseHero = null;
        }
    }

    public void GotoMaterialList()
    {
        // The OpenScreenCommand for MaterialListViewModel is published only from the callback
        // handed to the maintenance check for HERO_MATERIAL_LIST.
        Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.HERO_MATERIAL_LIST, () =>
        {
            Publish(new OpenScreenCommand()
            {
                ContentType = typeof(MaterialListViewModel)
            });
        }, null);
    }
}
