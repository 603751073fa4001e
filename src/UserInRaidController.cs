/*
 * User-in-raid controller whose initialization override just calls the base, which binds the setup
 * command.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UniRx;
using com.lanbeto.aya2.flatbuffers.common;
using Pathfinding;

public class UserInRaidController : UserInRaidControllerBase {
    
    public UserInRaidController() {
    }
    
    /// <summary>
    /// Further setup belongs after the base call.
    /// </summary>
    public override void InitializeUserInRaid(UserInRaidViewModel viewModel) {
        base.InitializeUserInRaid(viewModel);
    }
}
