using System;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine.UI;
/// <summary>
/// Shows a hero's level and stats before and after a level-up, with how much each one grew.
/// </summary>
public class PopupLevelUpResultView : PopupLevelUpResultViewBase
{
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transBaseHero;
    [Tooltip("Hero Skeleton Prefab to clone when ViewModel has created")]
    public GameObject goHeroBasePrefab;
    [Tooltip("Hero HeroIcon Prefab to clone when ViewModel has created")]
    public GameObject goHeroIconPrefab;
    [Header("Textfield to display attribute of hero")]
    public Text txtOldLevel;
    public Text txtNewLevel;
    public Text txtOldHP;
    public Text txtNewHP;
    public Text txtOldAttack;
    public Text txtNewAttack;
    public Text txtTypeAttack;
    public Text txtOldDefence;
    public Text txtNewDefence;
    public Text txtOldSpeed;
    public Text txtNewSpeed;
    public Text txtHeader;

    private ViewBase _baseHero;

   /// <summary>
      /// Update the BaseHero property to BaseHeroChanged
      /// </summary>
    public override void BaseHeroIconChanged(HeroIconViewModel arg1)
    {
        base.BaseHeroIconChanged(arg1);

        // A null icon view model leaves the existing hero box and stat texts as they are.
        if (arg1 == null) { return; }

        if (_baseHero == null)
        {
          _baseHero = ViewBase.InitView(this, goHeroBasePrefab, arg1, Vector3.zero, Vector3.one, transBaseHero);
        }
        else
        {
          // Reusing the icon means setting its Hero by hand and running icon init again, because
          // the instance was built for an earlier hero.
          _baseHero.gameObject.SetActive(true);
          (_baseHero as HeroIconView).HeroIcon.Hero = arg1.Hero;
          (_baseHero as HeroIconView).HeroIcon.ExecuteOnInitHeroIcon();
        }

    if (PopupLevelUpResult.NewUserHero!=null)
    {
    // Magic heroes get the magic attack label, but the number shown is PhysicAttack for every
    // hero.
    var isMagic = PopupLevelUpResult.NewUserHero.Master.SubType ==HeroSubType.Magic;
    ViewBase.SetText(txtTypeAttack,isMagic ?Localize.Get("ATK_MAGIC_TEXT"):Localize.Get("ATK_TEXT"));
    }

    // The stat texts are refreshed only when the base hero icon changes, so both user heroes must
    // be set before that happens.
    OnUpdateOldHeroAttribute(PopupLevelUpResult.OldUserHero);
    OnUpdateNewHeroAttribute(PopupLevelUpResult.OldUserHero,PopupLevelUpResult.NewUserHero);
    }

    /// <summary>
    /// Update the HeaderTitle property to HeaderTitleChanged
    /// </summary>
    public override void HeaderTitleChanged(string arg1)
    {
        base.HeaderTitleChanged(arg1);
        ViewBase.SetText(txtHeader, arg1);
    }


    private void OnUpdateOldHeroAttribute(UserHero userhero)
    {
    if (userhero!=null)
    {
    ViewBase.SetText(txtOldLevel, userhero.Level, Localize.Get("ICON_LEVEL_FORMAT"));
    ViewBase.SetText(txtOldHP, userhero.HeathPoint);
    ViewBase.SetText(txtOldAttack, userhero.PhysicAttack);
    ViewBase.SetText(txtOldDefence, userhero.Defence);
    ViewBase.SetText(txtOldSpeed, userhero.Speed);
    }
    else
    {
    ViewBase.SetText(txtOldLevel, string.Empty);
    ViewBase.SetText(txtOldHP, string.Empty);
    ViewBase.SetText(txtOldAttack, string.Empty);
    ViewBase.SetText(txtOldDefence, string.Empty);
    ViewBase.SetText(txtOldSpeed, string.Empty);
    }
    }

    private void OnUpdateNewHeroAttribute(UserHero oldUserHero,UserHero newUserHero)
    {
      if (oldUserHero!=null && newUserHero!=null)
      {
      // Gains are shown as absolute differences, so a drop reads the same as a rise; for example
      // HP 1200 to 1150 shows 50.
      var cachedLevel = Math.Abs(newUserHero.Level - oldUserHero.Level).ToString();
      var cachedHp = Math.Abs(newUserHero.HeathPoint - oldUserHero.HeathPoint).ToString();
      var cachedAttack = Math.Abs(newUserHero.PhysicAttack - oldUserHero.PhysicAttack).ToString();
      var cachedDefenDence = Math.Abs(newUserHero.Defence - oldUserHero.Defence).ToString();
      var cachedSpeed = Math.Abs(newUserHero.Speed - oldUserHero.Speed).ToString();

      // The format takes the new value and then the gain, with "Lv " added in front of the level
      // only.
      ViewBase.SetText(txtNewLevel, new object [] {newUserHero.Level, cachedLevel}, "Lv " + Localize.Get("LEVEL_UP_INCREASE_POINT_FORMAT"));
      ViewBase.SetText(txtNewHP, new object [] {newUserHero.HeathPoint, cachedHp}, Localize.Get("LEVEL_UP_INCREASE_POINT_FORMAT"));
      ViewBase.SetText(txtNewAttack, new object [] {newUserHero.PhysicAttack,cachedAttack}, Localize.Get("LEVEL_UP_INCREASE_POINT_FORMAT"));
      ViewBase.SetText(txtNewDefence, new object [] {newUserHero.Defence, cachedDefenDence},  Localize.Get("LEVEL_UP_INCREASE_POINT_FORMAT"));
      ViewBase.SetText(txtNewSpeed, new object [] {newUserHero.Speed, cachedSpeed},Localize.Get("LEVEL_UP_INCREASE_POINT_FORMAT"));
      }
      else
      {
      // If either hero is missing, all new-value texts are blanked rather than showing half a
      // comparison.
      ViewBase.SetText(txtNewLevel, string.Empty);
      ViewBase.SetText(txtNewHP, string.Empty);
      ViewBase.SetText(txtNewAttack, string.Empty);
      ViewBase.SetText(txtNewDefence, string.Empty);
      ViewBase.SetText(txtNewSpeed, string.Empty);
      }
    }



    /// <summary>
    /// Called when a command derived from ConfirmCommandBase is handled against ViewModel
    /// </summary>
    /// <param name="command"></param>
    public override void OnConfirmYesExecuted(OnConfirmYesCommand command)
    {
    }

    /// <summary>
    /// Called when a command derived from LoadScreenCommand is handled against ViewModel
    /// </summary>
    /// <param name="command"></param>
    public override void OnPopupLoadBaseAnimExecuted(OnPopupLoadBaseAnimCommand command)
    {
    }
    /// <summary>
    /// Called once to initialize the view model with a view
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
      base.InitializeViewModel(model);
    }

    /// <summary>
    /// Called once to bind the view to the view model
    /// </summary>
    public override void Bind()
    {
      base.Bind();
    }
   

    /// <summary>
    /// Instantiate a materialsRequest item
    /// </summary>
    /// <param name="viewModel">The view model that was created</param>
    /// <returns></returns>
    public override ViewBase MaterialsCreateView (ViewModel viewModel)
    {
        return InstantiateView(goHeroIconPrefab, viewModel);
    }

    /// <summary>
    /// Called when an element is added to the MaterialsRequest collection
    /// </summary>
    /// <param name="view">The view that was instantiated and added</param>
    public override void MaterialsAdded(ViewBase view)
    {
    }

    /// <summary>
    /// Called when an element is removed from the MaterialsRequest collection
    /// </summary>
    /// <param name="view">The view that will be destroyed, but is still exists until after this method has been called</param>
    public override void MaterialsRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

  /// <summary>
  /// Called after the view has been bound to the view model
  /// </summary>
  public override void AfterBind()
  {
      base.AfterBind();
      // The model is set up on bind and again on each show, so a rebind is enough to give the
      // popup its data.
      PopupLevelUpResult.ExecuteInitPopupModel();
  }

  /// <summary>
  /// Called when the visibility of this state has changed
  /// </summary>
  public override void VisibleChanged(bool arg1)
  {
    base.VisibleChanged(arg1);
    if (arg1)
    {
      PopupLevelUpResult.ExecuteInitPopupModel();

    }
    else
    {
      // Only the hero icon is destroyed on hide, and it is rebuilt the next time the base hero
      // icon changes.
      ViewBase.DestroyViewBase(ref _baseHero);
    }
  }
}
