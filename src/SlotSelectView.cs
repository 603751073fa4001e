/*
 * Unity view for choosing a slot in a room and joining it. After binding, it asks the view model
 * to load slot data, and it reloads whenever the view becomes visible again. NeedPass controls
 * whether the password field accepts input. SelectAndGo sends a join request with the room id, the
 * typed password and the chosen slot. On success it switches the realtime client to member state
 * and opens the room detail screen; on failure it logs the translated error. Both paths close the
 * waiting popup and the top layer.
 */
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM.Services;

public class SlotSelectView : SlotSelectViewBase
{
    /// <summary>
    /// Its text is sent as the join password, and its interactable state follows NeedPass.
    /// </summary>
    public UnityEngine.UI.InputField PassInput; 

    /// <summary>
    /// Stays false until AfterBind has run, so a visibility change before the first bind does not
    /// trigger a second load.
    /// </summary>
    private bool IsInited;

    public override uFrame.MVVM.Views.ViewBase SlotsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }

    public override void SlotsAdded(uFrame.MVVM.Views.ViewBase view)
    {
        
    }

    public override void SlotsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        
    }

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
        SlotSelect.ExecuteLoadSlotSelectData();
        IsInited = true;
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

		if (arg1 && IsInited)
			SlotSelect.ExecuteLoadSlotSelectData();
    }

    public override void NeedPassChanged(bool arg1)
    {
        base.NeedPassChanged(arg1);
        PassInput.interactable = arg1;
    }

    public void SelectAndGo()
    {
        Service<LobbyService>.Instance.JoinRoom(SlotSelect.RoomMsg.RoomInfo.Value.RoomId, PassInput.text,
            SlotSelect.CurrentChooseSlot, SlotSelect.CurrentChooseSlotType, (e) =>
            {
				Service<BattleRealtimeClient>.Instance.ChangeBattleRealtimeState(BattleRealtimeClient.BattleRealtimeState.Member);
			    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
			    uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
			    uFrameKernel.Instance.Publish(new OpenScreenCommand
			    {
				    ContentType = typeof(RoomInfoDetailViewModel),
				    OnCreatedViewModel = viewModel =>
				    {
					    var viewModelObject = viewModel as RoomInfoDetailViewModel;
					    // The success payload is cast to RoomUpdateRecv and handed to the detail
					    // screen.
					    viewModelObject.RoomMsg = (RoomUpdateRecv)e;
					    Debug.Log("PlayersLength: " + viewModelObject.RoomMsg.RoomInfo.Value.SlotsLength);
				    },
				    AfterClose = viewModel =>
				    {

				    }
				});
			    
            }, (failCase) =>
            {
				Debug.Log("Join Room fail " + Service<BattleRealtimeCodeTranslator>.Instance.Translate(failCase));
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
            });
    }
}
