/*
 * The concrete member rank view model. It only forwards the id to
 * CastleRushMemberRankViewModelBase.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

public class CastleRushMemberRankViewModel : CastleRushMemberRankViewModelBase
{
    public CastleRushMemberRankViewModel(string id) : 
            base(id)
    {
    }
}
