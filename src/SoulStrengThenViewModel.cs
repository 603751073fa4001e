/*
 * Subclasses SoulStrengThenViewModelBase and adds only a constructor that passes the id on to the
 * base.
 */
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SoulStrengThenViewModel : SoulStrengThenViewModelBase {
    public SoulStrengThenViewModel(string id) : 
            base(id) {
    }
}
