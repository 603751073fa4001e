/*
 * Adds plain, non-observable loading data: the battle type, speech, character and tip texts, a
 * character image id, and an UpdateProcess callback taking two ints.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

public class LoadingForBattleViewModel : LoadingForBattleViewModelBase
{
    public LoadingBattleType LoadingBattleType { get; set; }
    public string Speech { get; set; }
    public string CharName { get; set; }
    public string CharDes { get; set; }
    public Int64 CharImg { get; set; }
    public string CharCV { get; set; }
    public string TipName { get; set; }
    public string TipDes { get; set; }
    public string TipCV { get; set; }

    public Action<int, int> UpdateProcess;

    public LoadingForBattleViewModel(string id) : base(id)
    {
    }
}
