/*
 * Concrete reward-item view model that adds no members and just forwards its id to the base.
 */
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


public class CastleRushRewardItemViewModel : CastleRushRewardItemViewModelBase
{

    public CastleRushRewardItemViewModel(string id) : 
            base(id)
    {
    }
}
