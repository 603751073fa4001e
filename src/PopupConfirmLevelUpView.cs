/*
 * Shows the level-up confirmation popup: showing it runs the init command, and hiding it destroys
 * the base hero view through DestroyViewBase. The base hero view is built from goHeroBasePrefab
 * under transBaseHero on the first non-null icon model and reused after that. Each material list
 * entry is an instance of goHeroIconPrefab and is destroyed on removal. The price uses the
 * localised GOLD_FORMAT pattern, and a tutorial trigger is set once the popup has been shown.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopupConfirmLevelUpView : PopupConfirmLevelUpViewBase
{
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transBaseHero;

    [Tooltip("Hero Skeleton Prefab to clone when ViewModel has created")]
    public GameObject goHeroBasePrefab;

    [Tooltip("Hero HeroIcon Prefab to clone when ViewModel has created")]
    public GameObject goHeroIconPrefab;

    [Tooltip("Show price to UI")]
    public Text txtPrice;

    public Text txtHeroName;

    /// <summary>
    /// Base hero view; it is handed by reference to DestroyViewBase when the popup hides.
    /// </summary>
    private ViewBase _baseHero;

    public override ViewBase MaterialListCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(goHeroIconPrefab, viewModel);
    }

    public override void MaterialListAdded(ViewBase view)
    {

    }

    public override void MaterialListRemoved(ViewBase view)
    {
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

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Sets the strengthen-confirm tutorial trigger after the popup is shown.
        TutorialTriggers.Set(TutorialTrigger.ShowStrengthenConfirm);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            PopupConfirmLevelUp.ExecuteInitPopupModel();
        }
        else
        {
            DestroyViewBase(ref _baseHero);
        }
    }

    public override void PriceChanged(Decimal arg1)
    {
        ViewBase.SetText(txtPrice, arg1, Localize.Get("GOLD_FORMAT"));
    }

    public override void NewHeroAnimChanged(HeroAnimationViewModel arg1)
    {
        if(arg1 == null)
        {
            return;
        }
    }

    public override void OnConfirmYesExecuted(OnConfirmYesCommand command)
    {

    }

    public override void OnConfirmNoExecuted(OnConfirmNoCommand command)
    {

    }

    public override void InitPopupModelExecuted(InitPopupModelCommand command)
    {

    }

    public override void OnPopupLoadNewAnimExecuted(OnPopupLoadNewAnimCommand command)
    {
    }

    public override void BaseHeroIconChanged(HeroIconViewModel arg1)
    {
        base.BaseHeroIconChanged(arg1);
        // For a null model the base handler still runs, but the view is left untouched.
        if (arg1 == null)
        {
            return;
        }

        if (_baseHero == null)
        {
            // The first model creates the view through InitView with the prefab, zero position,
            // unit scale and transBaseHero as parent. Later models reactivate the view, replace
            // only its hero and run its init command.
            _baseHero = InitView(this, goHeroBasePrefab, arg1, Vector3.zero, Vector3.one, transBaseHero, true);
        }
        else
        {
            SetActive(_baseHero.gameObject, true);
            HeroIconView viewHero = ((HeroIconView)_baseHero);
            viewHero.HeroIcon.Hero = arg1.Hero;
            viewHero.HeroIcon.ExecuteOnInitHeroIcon();
        }
    }
}
