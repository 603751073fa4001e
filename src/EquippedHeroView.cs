using uFrame.MVVM.Views;
using UnityEngine;

/// <summary>
/// Equipment on a hero, and the strengthen screen: when it shows, the hero box is set up, then the
/// screen's panels (the hero's slots, the equipment bag) are reset and the heroes loaded; the
/// panels' views are made for their view models; the equipment tab shows the bag.
/// </summary>
public class EquippedHeroView : EquippedHeroViewBase
{
    public Transform HolderBagOfEquip;
    public Transform HolderHeroEquips;

    private ViewBase _bagOfEquipView;
    private ViewBase _heroEquipsView;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            EquippedHero.ExecuteOnInitBoxModel();
        }
    }

    public override void AfterShow()
    {
        base.AfterShow();
        EquippedHero.ExecuteResetEquippedHero();
        if (EquippedHero.HeroBox != null)
        {
            EquippedHero.HeroBox.ExecuteOnLoadHero();
        }
    }

    public override void BagOfEquipChanged(BagOfEquipViewModel arg1)
    {
        base.BagOfEquipChanged(arg1);
        _bagOfEquipView = ShowPanel(_bagOfEquipView, arg1, HolderBagOfEquip);
    }

    public override void HeroEquipsChanged(HeroEquipsViewModel arg1)
    {
        base.HeroEquipsChanged(arg1);
        _heroEquipsView = ShowPanel(_heroEquipsView, arg1, HolderHeroEquips);
    }

    public override void ShowTabEquipExecuted(ShowTabEquipCommand command)
    {
        base.ShowTabEquipExecuted(command);
        if (EquippedHero.BagOfEquip != null)
        {
            EquippedHero.BagOfEquip.Visible = command.Argument;
        }
    }

    /// <summary>
    /// The panel's view is made once under its holder, then given the next view model.
    /// </summary>
    private ViewBase ShowPanel(ViewBase view, uFrame.MVVM.ViewModels.ViewModel model, Transform holder)
    {
        if (model == null)
        {
            return view;
        }
        if (view == null)
        {
            view = InstantiateView(model);
            view.transform.SetParent(holder, false);
        }
        else
        {
            view.ViewModelObject = model;
        }
        return view;
    }
}
