/*
 * Raid stage item controller with no behavior beyond what its base class provides.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

public class RaidStageItemController : RaidStageItemControllerBase {
    
    public RaidStageItemController() {
    }
}
