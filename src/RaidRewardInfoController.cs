using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

/// <summary>
/// Controller for the raid reward info screen; its commands keep the base behavior until overridden here.
/// </summary>
public class RaidRewardInfoController : RaidRewardInfoControllerBase {
    
    public RaidRewardInfoController() {
    }
}
