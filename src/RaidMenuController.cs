/*
 * Raid menu controller that adds nothing to its base class beyond a constructor.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

public class RaidMenuController : RaidMenuControllerBase {
    
    public RaidMenuController() {
    }
}
