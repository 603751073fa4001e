/*
 * Shows the over-limit confirmation popup with a base hero icon under transBaseHero and a material
 * hero icon under transMaterialHero, both built from goHeroIconPrefab. Showing it runs the init
 * command, and hiding it destroys both icons. Each icon is instantiated on its first non-null
 * model and afterwards only gets the new hero and its init command. The price is shown through the
 * {0} pattern, and a tutorial trigger is set after the popup is shown.
 */
using System;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopupConfirmOverLimitView : PopupConfirmOverLimitViewBase
{
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transBaseHero;

    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transMaterialHero;

    [Tooltip("HeroIcon Prefab to clone when ViewModel has created")]
    public GameObject goHeroIconPrefab;

    [Tooltip("Show price to UI")]
    public Text txtPrice;

    /// <summary>
    /// Protected, so derived views can reach both icon views.
    /// </summary>
    protected ViewBase _baseViewBaseHero;
    protected ViewBase _matViewBaseHero;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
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

    public override void AfterShow()
    {
        base.AfterShow();
        // Sets the over-limit confirm tutorial trigger after the popup is shown.
        TutorialTriggers.Set(TutorialTrigger.ShowOverlimitConfirm);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            PopupConfirmOverLimit.ExecuteInitPopupModel();
        }
        else
        {
            OnUnloadIcon(_baseViewBaseHero);
            OnUnloadIcon(_matViewBaseHero);
        }
    }

    public override void PriceChanged(Decimal arg1)
    {
        ViewBase.SetText(txtPrice, arg1, "{0}");
    }

    public override void BaseHeroIconChanged(HeroIconViewModel arg1)
    {
        // A null model keeps the existing icon.
        if (arg1 == null)
        {
            return;
        }

        if (_baseViewBaseHero == null)
        {
            // First model: the icon is instantiated, activated, parented to transBaseHero and
            // given zero local position and unit scale, so it sits on the anchor.
            _baseViewBaseHero = InstantiateView(goHeroIconPrefab, arg1);
            GameObject objHeroIcon = _baseViewBaseHero.gameObject;
            objHeroIcon.SetActive(true);
            objHeroIcon.transform.SetParent(transBaseHero);
            objHeroIcon.transform.localPosition = Vector3.zero;
            objHeroIcon.transform.localScale = Vector3.one;
        }
        else
        {
            // Reuse path changes only the hero and runs the view's init command; the view model
            // bound at creation stays.
            var viewHero = ((HeroIconView)_baseViewBaseHero);
            viewHero.HeroIcon.Hero = arg1.Hero;
            viewHero.ExecuteOnInitHeroIcon();
        }
    }

    public override void MaterialHeroIconChanged(HeroIconViewModel arg1)
    {
        if (arg1 == null)
        {
            return;
        }

        if (_matViewBaseHero == null)
        {
            // Same creation path for the material icon, parented to transMaterialHero.
            _matViewBaseHero = InstantiateView(goHeroIconPrefab, arg1);

            GameObject objHeroIcon = _matViewBaseHero.gameObject;
            objHeroIcon.SetActive(true);
            objHeroIcon.transform.SetParent(transMaterialHero);
            objHeroIcon.transform.localPosition = Vector3.zero;
            objHeroIcon.transform.localScale = Vector3.one;
        }
        else
        {
            var viewHero = ((HeroIconView)_matViewBaseHero);
            viewHero.HeroIcon.Hero = arg1.Hero;
            viewHero.ExecuteOnInitHeroIcon();
        }
    }

    public override void OnConfirmYesExecuted(OnConfirmYesCommand command)
    {

    }

    public override void OnConfirmNoExecuted(OnConfirmNoCommand command)
    {

    }

    private void OnUnloadIcon(ViewBase viewBase)
    {
        // Views that were never created are null and are skipped.
        if (viewBase != null)
        {
            Destroy(viewBase.gameObject);
        }
    }
}
