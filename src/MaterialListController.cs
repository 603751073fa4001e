/*
 * Rebuilds the material list's tabs. After the base reload, it creates one tab view model for each
 * HeroType value except None, in the order Enum.GetValues returns them, and sets each tab's Type.
 */
using System;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine.UI;
using UniRx;
using MiniJSON;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
public class MaterialListController : MaterialListControllerBase
{
    public override void ReloadMaterialList(MaterialListViewModel viewModel)
    {
        base.ReloadMaterialList(viewModel);
        // The tabs are cleared first so that a repeated reload replaces the tabs instead of adding
        // a second set.
        viewModel.Tabs.Clear();

        // initialize tabs
        var types = Enum.GetValues(typeof(HeroType));
        foreach (HeroType heroType in types) {
            if (heroType != HeroType.None) {
                // create tab view
                var tab = this.CreateViewModel<MaterialTypeTabViewModel>();

                // initialize type
                tab.Type = heroType;

                // add to list
                viewModel.Tabs.Add(tab);
            }
        }
    }
}
