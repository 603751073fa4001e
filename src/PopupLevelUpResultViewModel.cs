/*
 * Adds plain fields: a success flag that defaults to false, a hero icon list separate from the
 * bound Materials, and a float factor that defaults to 1.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;
using UnityEngine.UI;


public class PopupLevelUpResultViewModel : PopupLevelUpResultViewModelBase
{

    public bool IsBigSuccess;

    public ModelCollection<HeroIconViewModel> MaterialsParam = new ModelCollection<HeroIconViewModel>();

    public float BigSuccessFator = 1f;


    public PopupLevelUpResultViewModel(string id) : base(id) {
    }
}
