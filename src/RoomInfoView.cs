/*
 * Shows one room in the lobby list, with its name, a lock marker and a member count, and lets the
 * player join it. JoinRoom fetches the room's current state and, on success, opens the slot
 * selection popup with that state; on failure it closes the waiting popup and the top layer.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomInfoView : RoomInfoViewBase
{
    public Text RoomName;
    public Text RoomMemberCount;
    public GameObject LockPass;
    /// <summary>
    /// Format for the count label; with 2 members out of 4 it reads 2/4.
    /// </summary>
    string memberCount = "{0}/{1}";

    public override void IsLockPassChanged(bool arg1)
    {
        LockPass.SetActive(arg1);
    }

    public override void MaxMemberChanged(int arg1)
    {
        // Each handler takes its own new value and reads the other from the view model, so the
        // label stays right whichever of the two changes first.
        RoomMemberCount.text = string.Format(memberCount, RoomInfo.Member, arg1);
    }

    public override void MemberChanged(int arg1)
    {
        RoomMemberCount.text = string.Format(memberCount, arg1, RoomInfo.MaxMember);
    }

    public override void NameChanged(string arg1)
    {
        RoomName.text = arg1;
    }

    public void OnInputPopup()
    {
        this.Publish(new OpenInputPopupCommand() { DefaultData = "Demo User", Title = "Hey u", Enter = OnEnter });
    }

    private void OnEnter(string pass)
    {
    }

    public void JoinRoom()
    {
        this.Publish(new OpenWaitingPopupCommand());
        Service<LobbyService>.Instance.GetRoomInfo(RoomInfo.RoomId, o =>
        {
            this.Publish(new CloseWaitingPopupCommand());
            this.Publish(new OpenPopupCommand() { ContentType = typeof(SlotSelectViewModel), OnCreatedViewModel = (model => {
                var vm = (SlotSelectViewModel)model;
                vm.RoomMsg = (com.lanbeto.aya2.flatbuffers.multi.RoomUpdateRecv)o;
            } )} );

        }, e =>
        {
            Debug.Log("Join Room fail " + Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
            this.Publish(new CloseWaitingPopupCommand());
            this.Publish(new CloseTopLayerCommand());
        });
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
