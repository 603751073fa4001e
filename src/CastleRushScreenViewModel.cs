/*
 * Concrete screen view model that only passes the id to its base.
 */
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


public class CastleRushScreenViewModel : CastleRushScreenViewModelBase
{

    public CastleRushScreenViewModel(string id) : 
            base(id)
    {
    }
}
