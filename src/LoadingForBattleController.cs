/*
 * Fills the pre-battle loading screen. LoadHeroAnimationLoading attaches a fresh hero animation
 * view model. LoadDataForLoading picks one random master loading entry of the requested type and
 * copies its character or tip fields into the view model.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;


public class LoadingForBattleController : LoadingForBattleControllerBase
{
    public override void InitializeLoadingForBattle(LoadingForBattleViewModel viewModel)
    {
        base.InitializeLoadingForBattle(viewModel);
    }

    public override void LoadHeroAnimationLoading(LoadingForBattleViewModel viewModel)
    {
        base.LoadHeroAnimationLoading(viewModel);

        HeroAnimationViewModel heroAnimation = CreateViewModel<HeroAnimationViewModel>();
        viewModel.HeroLoading = heroAnimation;
    }

    public override void LoadDataForLoading(LoadingForBattleViewModel viewModel,
        LoadingBattleType arg)
    {
        base.LoadDataForLoading(viewModel, arg);
        // Scans every MasterLoadingInfo and keeps only those whose Type equals the requested
        // loading type.
        var listLoadingInfos = DataService<long, MasterData>.Instance.GetAll<MasterLoadingInfo>();
        List<MasterLoadingInfo> listCurrentInfos = new List<MasterLoadingInfo>();

        foreach (var masterL in listLoadingInfos)
        {
            if (masterL.Type == arg)
            {
                listCurrentInfos.Add(masterL);
            }
        }

        // With no matching entries the view model keeps whatever it showed before.
        if (listCurrentInfos.Count > 0)
        {
            // The int overload of Random.Range excludes the upper bound, so with three matches
            // index is 0, 1 or 2 and never out of range.
            int index = UnityEngine.Random.Range(0, listCurrentInfos.Count);
            // Only CharIntro and Tips fill fields; any other type selects an entry and leaves the view
            // model unchanged.
            if (arg == LoadingBattleType.CharIntro)
            {
                viewModel.CharName = listCurrentInfos[index].CharName;
                viewModel.CharDes = listCurrentInfos[index].CharDescription;
                viewModel.CharImg = listCurrentInfos[index].CharImg;
                viewModel.CharCV = listCurrentInfos[index].CharCV;
                viewModel.Speech = listCurrentInfos[index].Speech;
            }
            else if (arg == LoadingBattleType.Tips)
            {
                viewModel.TipName = listCurrentInfos[index].TipName;
                viewModel.TipDes = listCurrentInfos[index].TipDescription;
                viewModel.TipCV = listCurrentInfos[index].TipCV;
            }
        }
    }
}
