/*
 * Fills one material type tab. After the base reload, it clears the list, fetches the master
 * materials of the tab's Type, sorts them by ascending Size, and adds a material view model for
 * each one, holding the user's model.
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
public class MaterialTypeTabController : MaterialTypeTabControllerBase
{
    public override void ReloadMaterialsInType(MaterialTypeTabViewModel viewModel)
    {
        base.ReloadMaterialsInType(viewModel);
        viewModel.Materials.Clear();

        var allMasterMaterials = Service<MaterialService>.Instance.GetAllMasterModelByType(viewModel.Type);
        // This sort uses Size alone and does not push Small to the end, unlike the rankup screen.
        allMasterMaterials.Sort((x, y) => x.Size.CompareTo(y.Size));
        foreach (var master in allMasterMaterials) {
            // get user model
            var userModel = Service<MaterialService>.Instance.GetOrCreateUserModel(master.Id);

            var material = this.CreateViewModel<MaterialViewModel>();

            // initialize material
            material.Material = userModel;

            // add to list
            viewModel.Materials.Add(material);
        }
    }
}
