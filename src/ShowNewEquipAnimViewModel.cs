/*
 * Extends ShowNewEquipAnimViewModelBase with a plain, unobserved Equip field holding the UserEquip
 * to show.
 */
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowNewEquipAnimViewModel : ShowNewEquipAnimViewModelBase {
    
    public UserEquip Equip;
    public ShowNewEquipAnimViewModel(string id) : 
            base(id) {
    }
}
