/*
 * Extends the generated arena view model base with extra public state: subscription handles, retry
 * settings, a rank list and the current session. Other code reads and sets all of it, since this
 * class adds no methods.
 */
using System;
using System.Collections.Generic;


using DG.Tweening;

using Newtonsoft.Json;

using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using UniRx;

using UnityEngine;
using JsonFx.Json;
using UnityEngine.UI;

using Enum = System.Enum;

public class ArenaViewModel : ArenaViewModelBase
{
    public IDisposable DisposInitModel = null;
    public IDisposable DisposLoadRank = null;
    public ArenaRewardsType ArenaRewardsType;
    public bool InvertCountdown = false;
    public int NumberOfRetry = 0;
    public int MaxRetry = 2;
    public int NumBuffer = 12;
    /// <summary>
    /// Created empty, so entries can be added without a null check.
    /// </summary>
    public List<UserPlayerArena> UserInfoRankList = new List<UserPlayerArena>();

    public ArenaViewModel(string id) : base(id)
    {
    }

    public MasterArenaSession CurrentArenaSession { get; set; }
    public IDisposable Cooldown { get; set; }
}
