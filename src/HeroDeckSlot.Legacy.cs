/*
 * Adds plain fields to the battle-deck prepare view model: a loading flag, a summon friend list
 * that starts empty, and the selected leader.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine;
using UniRx;

public class HeroBattleDeckPrepareViewModel : HeroBattleDeckPrepareViewModelBase {

	public bool Loading;

	public List<LeaderHelperData> SummonFriends = new List<LeaderHelperData>();

		public LeaderHelperData LeaderSelected;

		public HeroBattleDeckPrepareViewModel(string id) : base(id) {
		}
}
