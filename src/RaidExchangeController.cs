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
/// Controller for the raid exchange popup; its commands keep the base behavior until overridden here.
/// </summary>
public class RaidExchangeController : RaidExchangeControllerBase {
    
    public RaidExchangeController() {
    }
}
