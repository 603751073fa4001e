/*
 * Concrete holy water view model; it only passes its id on to the generated base.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class HolyWaterViewModel : HolyWaterViewModelBase
{
    public HolyWaterViewModel(string id) : base(id)
    {
    }
}
