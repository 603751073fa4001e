/*
 * The concrete rank score view model. It only passes the id on to
 * CastleRushRankScoreViewModelBase.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

public class CastleRushRankScoreViewModel : CastleRushRankScoreViewModelBase
{
    public CastleRushRankScoreViewModel(string id) : 
            base(id)
    {
    }
}
