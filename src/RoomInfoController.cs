/*
 * Defers entirely to the base class: both overrides only call the base initialize and load
 * methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RoomInfoController : RoomInfoControllerBase
{
    public RoomInfoController()
    {
    }

    public override void InitializeRoomInfo(RoomInfoViewModel viewModel)
    {
        base.InitializeRoomInfo(viewModel);
    }

    public override void LoadRoomInfo(RoomInfoViewModel viewModel)
    {
        base.LoadRoomInfo(viewModel);
    }
}
