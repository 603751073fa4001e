/*
 * Adds unbound inputs: a holy water list separate from the HolyWaterList created in Bind, plus two
 * hero animation view models and a decimal price as auto-properties, none of them registered in
 * FillProperties.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmRankUpViewModel : PopupConfirmRankUpViewModelBase
{

    public ModelCollection<MaterialViewModel> HolyWaterListParam = new ModelCollection<MaterialViewModel>();

    public HeroAnimationViewModel OldHeroAnimParam {
        get;
        set;
    }

    public HeroAnimationViewModel NewHeroAnimParam {
        get;
        set;
    }

    public decimal PriceParam {
        get;
        set;
    }


    public PopupConfirmRankUpViewModel(string id) : base(id) {
    }
}
