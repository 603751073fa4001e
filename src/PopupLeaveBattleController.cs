/*
 * Leaves a realtime special-boss battle room. OkLeave shows a waiting popup and sends a go-back
 * message for the current room through the realtime client. On reply it opens the room detail
 * screen with the returned room state.
 */
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using uFrame.MVVM.ViewModels;
using Debug = UnityEngine.Debug;


public class PopupLeaveBattleController : PopupLeaveBattleControllerBase
{
    public override void InitializePopupLeaveBattle(PopupLeaveBattleViewModel viewModel)
    {
        base.InitializePopupLeaveBattle(viewModel);
    }

    public override void OkLeave(PopupLeaveBattleViewModel viewModel)
    {
        base.OkLeave(viewModel);
        uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());

        // Assumes the active battle is a BattleSpecialBossRealtimeViewModel; any other battle type
        // makes this cast throw.
        var battleVm = (BattleSpecialBossRealtimeViewModel)BattleManager.Instance.battleViewModel;
        var data = BattleRealtimeBuilder.GetDataForGoBack(battleVm.BattleMultiInputData.RoomId);

        Service<BattleRealtimeClient>.Instance.SendMsg(data,
            obj =>
            {
                // thoát phòng thành công => mở lại room info detail
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                viewModel.Ok();
                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof (RoomInfoDetailViewModel),
                    OnCreatedViewModel = (model) =>
                        {
                            RoomInfoDetailViewModel roomInfoDetaiViewModel = (RoomInfoDetailViewModel) model;
                            // The reply object is cast to RoomUpdateRecv to seed the reopened room
                            // screen.
                            roomInfoDetaiViewModel.RoomMsg = (RoomUpdateRecv) obj;
                        },
                    Background = false
                });
            }, e =>
            {
                // On failure the translated error code is only logged and the waiting popup
                // closed; Ok is not called, so this popup stays open.
                Debug.Log(Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
                uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
            });
    }
}
