/*
 * Lets the player edit an existing room. AfterBind copies the bound room's name, filter,
 * difficulty, hero rule, password and message into the form controls, and the change handlers keep
 * those controls in step with the view model afterwards. SaveChange sends the edited values to the
 * lobby service under the room's id and the current multiplayer event.
 */
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class EditRoomView : EditRoomViewBase
{
    public InputField RoomName;
    public Dropdown PlayerFilter;
    public Dropdown Difficult;
    public Dropdown HostPanel;
    public Dropdown SameType;
    public InputField Password;
    public InputField Message;
    public override void SaveChangeExecuted(SaveChangeCommand command)
    {
    }

    public override void AfterBind()
    {
        base.AfterBind();
        RoomName.text = EditRoom.RoomName;
        PlayerFilter.value = EditRoom.PlayerFilter;
        Difficult.value = EditRoom.Difficult;
        SameType.value = EditRoom.SameType;
        // A null password or message becomes an empty string, so the input field is never handed
        // null.
        Password.text = EditRoom.Password??string.Empty;
        Message.text = EditRoom.Message ?? string.Empty;
    }

    public override void RoomNameChanged(string arg1)
    {
        base.RoomNameChanged(arg1);
        RoomName.text = arg1;
    }

    public override void PlayerFilterChanged(int arg1)
    {
        base.PlayerFilterChanged(arg1);
        PlayerFilter.value = arg1;
    }

    public override void DifficultChanged(int arg1)
    {
        base.DifficultChanged(arg1);
        Difficult.value = arg1;
    }

    public override void HostPanelChanged(int arg1)
    {
        base.HostPanelChanged(arg1);
    }

    public override void SameTypeChanged(int arg1)
    {
        base.SameTypeChanged(arg1);
        SameType.value = arg1;
    }

    public override void PasswordChanged(string arg1)
    {
        base.PasswordChanged(arg1);
        // A null value is skipped, so the field keeps the text it already shows.
        if (arg1 != null)
        {
            Password.text = arg1;
        }
    }

    public override void MessageChanged(string arg1)
    {
        base.MessageChanged(arg1);
        if (arg1 != null)
        {
            Message.text = arg1;
            Debug.Log("EditRoom: "+arg1);
        }
    }

    public void SaveChange()
    {
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        // As in room creation, each dropdown index is cast directly to its enum, so option order
        // must match enum order. Success closes both the waiting popup and the top layer, while
        // failure closes only the popup and leaves this form open with its entries.
        Service<LobbyService>.Instance.EditRoom(EditRoom.RoomId, RoomName.text, Service<LobbyService>.Instance.MultiEventId,
            (PlayerFilterType)PlayerFilter.value,
            (BattleMultiDifficultType)Difficult.value, Password.text, (SameHeroType)SameType.value, Message.text,
            o =>
            {
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
                Debug.Log("Edit ok");
            }, i =>
            {
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                Debug.Log("Edit fail");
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
