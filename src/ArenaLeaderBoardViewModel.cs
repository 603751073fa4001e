/*
 * Extends the base view model with public fields: two held subscriptions, a list of arena player
 * records, and a count field NumBuffer initialised to 12.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

public class ArenaLeaderBoardViewModel : ArenaLeaderBoardViewModelBase
{
    public IDisposable DisposInitModel;
    public IDisposable DisposLoadRank;

    public List<UserPlayerArena> UserInfoRankList = new List<UserPlayerArena>();
    public int NumBuffer = 12;
    public ArenaLeaderBoardViewModel(string id) : 
            base(id)
    {
    }
}
