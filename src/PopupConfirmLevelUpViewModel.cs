/*
 * Adds plain fields for a hero icon, a decimal price and a material list; MaterialListParam is its
 * own collection, separate from the MaterialList created in Bind.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupConfirmLevelUpViewModel : PopupConfirmLevelUpViewModelBase
{
    

    public HeroIconViewModel HeroIconParam;

    public decimal PriceParam;

    public ModelCollection<HeroIconViewModel> MaterialListParam = new ModelCollection<HeroIconViewModel>();


    public PopupConfirmLevelUpViewModel(string id) : base(id) {
    }
}
