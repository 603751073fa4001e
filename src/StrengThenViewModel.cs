/*
 * Extends the strengthen view model with plain public fields for state kept outside the observable
 * properties. None of them is registered in FillProperties, so writing them raises no change
 * notification.
 */
using System;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class StrengThenViewModel : StrengThenViewModelBase {
	public bool EndAnim;
	public IDisposable DisCharAbsorb;
	public int MaxSouls = 5;
	public ModelCollection<HeroIconViewModel> HeroMaterials = new ModelCollection<HeroIconViewModel>();
	public LevelUpBLResult Result;
	public UserStrengthenService.RankUpBLResult ResultRankUpBl;
	public bool CheckExit;
	public bool BigSuccess;
	public StrengThenViewModel( string id ) : base(id) { }
}
