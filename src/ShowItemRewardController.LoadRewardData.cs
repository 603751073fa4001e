/*
 * Fills the reward display with one item view model built from the first reward. LoadRewardData
 * starts LoadComponents as a coroutine observable and keeps its subscription. LoadComponents
 * clears the list, creates an equip or material view model depending on RewardType, adds it, and
 * assigns its data a frame later.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
using UniRx;
/// <summary>
/// Client Controller class for defining the behaviours for the ShowItemReward ViewModel
/// </summary>
public partial class ShowItemRewardController : ShowItemRewardControllerBase
{
	public ShowItemRewardController()
	{
	}

    public override void LoadRewardData(ShowItemRewardViewModel viewModel)
    {
        base.LoadRewardData(viewModel);
        // Disposing the previous subscription before starting a new one stops any load still in
        // progress, so two quick reloads cannot both add items.
        Utilities.Dispose(viewModel.ReloadDisposable);
        viewModel.ReloadDisposable = Observable.FromCoroutine(() => LoadComponents(viewModel))
            .Subscribe(f =>
            {
            }, () =>
            {
            });
    }


    IEnumerator LoadComponents(ShowItemRewardViewModel viewModel)
    {
        yield return new WaitForEndOfFrame();
        viewModel.Items.ClearListViewModel();
        // Only Rewards[0] is used. With no rewards, or with a type other than Equip or Material,
        // the list stays empty after clearing.
        if (viewModel.Rewards.Count > 0)
        {
            if (viewModel.RewardType == RewardType.Equip)
            {
                var userEquip = viewModel.Rewards[0].Reward as UserEquip;
                var item = this.CreateViewModel<EquipViewModel>();
                viewModel.Items.Add(item);
                viewModel.RewardName = userEquip.Master.Name;
                yield return new WaitForEndOfFrame();
                item.UserEquip = userEquip;
            }
            else if (viewModel.RewardType == RewardType.Material)
            {
                var userMaterial = viewModel.Rewards[0].Reward as UserMaterial;
                var item = this.CreateViewModel<MaterialViewModel>();
                viewModel.Items.Add(item);
                // The material branch sets RewardName to a fixed label rather than the material's
                // name.
                viewModel.RewardName = "報酬リスト";
                yield return new WaitForEndOfFrame();
                item.Material = userMaterial;
            }
        }
    }
}
