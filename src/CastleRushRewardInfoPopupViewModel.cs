/*
 * Concrete popup view model that adds nothing and just forwards its id to the base.
 */
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


public class CastleRushRewardInfoPopupViewModel : CastleRushRewardInfoPopupViewModelBase
{

    public CastleRushRewardInfoPopupViewModel(string id) : 
            base(id)
    {
    }
}
