/*
 * Builds a multiplayer room from the values entered in this form and then moves the player into
 * the new room's detail screen. AfterBind fills the host-slot dropdown from the lobby service for
 * the current event, and the dropdown is refilled each later time the view is shown. When the
 * create command runs, a waiting popup is published and the lobby service is asked to create the
 * room. Either its success callback or its failure callback closes that popup again.
 */
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class CreateRoomView : CreateRoomViewBase
{
    public InputField RoomName;
    public Dropdown PlayerFilter;
    public Dropdown Difficult;
    public Dropdown HostPanel;
    public Dropdown SameType;
    public InputField Password;
    public InputField Message;
    /// <summary>
    /// Set only after the first fill in AfterBind, so VisibleChanged refills the dropdown just on
    /// later showings.
    /// </summary>
    private bool IsInited;
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        LoadDataSlotTypeToHostPanel();
        IsInited = true;
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1 && IsInited)
        {
            LoadDataSlotTypeToHostPanel();
        }
    }

    public void LoadDataSlotTypeToHostPanel()
    {
        var list = Service<LobbyService>.Instance.GetSlotsTypeByEvent(Service<LobbyService>.Instance.MultiEventId);
        HostPanel.options.Clear();
        foreach (var t in list)
        {
            HostPanel.options.Add(new Dropdown.OptionData()
            {
                text = t
            });
        }
        // Assigning a different value before 0 makes the Dropdown register a change. Its caption
        // is then redrawn from the freshly added options, and the first slot type ends up
        // selected.
        HostPanel.value = 1;
        HostPanel.value = 0;
    }

    public override void CreateRoomExecuted(CreateRoomCommand command)
    {
        base.CreateRoomExecuted(command);
        int maxPlayerInRoom = 4;
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        // Each dropdown index is cast straight to its enum, so the option order in every dropdown
        // must match the numeric order of the matching enum. The room size is fixed at 4.
        Service<LobbyService>.Instance.CreateRoom(RoomName.text, maxPlayerInRoom,
            (BattleMultiDifficultType)Difficult.value, Service<LobbyService>.Instance.MultiEventId, Password.text,
            (MasterSlotType)HostPanel.value,
            (PlayerFilterType)PlayerFilter.value, (SameHeroType)SameType.value, Message.text, o =>
            {
                Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState
                    .Owner);
                Debug.Log("Create Room ok");
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                // On success the form is closed, and the room detail screen opens with the
                // realtime client already switched to the owner state.
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(RoomInfoDetailViewModel),
                    OnCreatedViewModel = m =>
                    {
                        var vm = (RoomInfoDetailViewModel)m;
                        // The new screen gets the server's room message only when the success
                        // payload is non-null; otherwise RoomMsg is left as created.
                        if (o != null)
                        {
                            vm.RoomMsg = (RoomUpdateRecv)o;
                            Debug.Log("Room Id: "+vm.RoomMsg.RoomInfo.Value.RoomId);
                        }
                    },
                    AfterClose = m =>
                    {
                    }
                });
            }, e =>
            {
                // Failure closes the popup and this form, and logs the translated error code.
                Debug.Log("Create Room fail"+ Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
            });
    }
}
