/*
 * Rebuilds a room detail view's player list from the room message, with one
 * PlayerMultiDetailViewModel for each room slot. Each occupied slot is loaded with its details and
 * a flag saying whether its player owns the room. Kick buttons are switched on afterwards, and
 * only when the local user owns the room.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RoomInfoDetailController : RoomInfoDetailControllerBase
{
    public RoomInfoDetailController()
    {
    }

    public override void InitializeRoomInfoDetail(RoomInfoDetailViewModel viewModel)
    {
        base.InitializeRoomInfoDetail(viewModel);
    }

    public override void LoadRoomInfo(RoomInfoDetailViewModel viewModel)
    {
        base.LoadRoomInfo(viewModel);
    }

    public override void LoadAllPlayers(RoomInfoDetailViewModel viewModel)
    {
        base.LoadAllPlayers(viewModel);

        viewModel.Players.Clear();
        var myId = Service<UserInfoService>.Instance.UserInfo.Id;

        for (var i = 0; i < viewModel.RoomMsg.RoomInfo.Value.SlotsLength; ++i)
        {
            var slot = viewModel.RoomMsg.RoomInfo.Value.Slots(i);
            var player = slot.Value.Player;
            var playerViewModel = this.CreateViewModel<PlayerMultiDetailViewModel>();
            playerViewModel.PlayerMulti = slot.Value;

            playerViewModel.IsEmpty = slot.Value.State == 0; // empty = 0, waiting = 1, ready = 2
            // kick
            playerViewModel.EnableKick = false;
            playerViewModel.RoomId = viewModel.RoomMsg.RoomInfo.Value.RoomId;
            // This value is the same on every pass. Because it is set inside the loop, a room with
            // zero slots leaves IsHost unchanged.
            viewModel.IsHost = myId == viewModel.RoomMsg.RoomInfo.Value.OwnerId;

            viewModel.Players.Add(playerViewModel);
            if (!playerViewModel.IsEmpty)
            {
                // The argument tells the detail controller whether this slot's player is the room
                // owner, which it stores as that player's IsHost.
                playerViewModel.ExecuteLoadPlayerMultiDetail(
                    player.Value.UserId == viewModel.RoomMsg.RoomInfo.Value.OwnerId);
            }
        }

        // Enable kick button for host
        if (myId == viewModel.RoomMsg.RoomInfo.Value.OwnerId)
        {
            // A second pass is needed because every slot's EnableKick was set to false above.
            // Empty slots are skipped before their player's UserId is read.
            foreach (var pvm in viewModel.Players)
            {
                if (!pvm.IsEmpty)
                {
                    if (pvm.PlayerMulti.Player.Value.UserId != myId)
                    {
                        // Host can not kick itself.
                        pvm.EnableKick = true;
                    }
                }
            }
        }
    }
}
