/*
 * Fills the post-battle reward popup from a BattleResultData and routes its two exit commands by
 * battle type. ResultDataChanged sets the first-clear line, the event-dungeon point lines and the
 * label of the next button. GoHomeExecuted and GoContinueExecuted read the same
 * ResultData.BattleType to decide how to leave: quit the battle directly, quit after the
 * add-friend flow, or quit after the realtime server answers a go-back message. LeaveBattleDone
 * wraps that server round trip with a waiting popup and a retry popup that resends the same
 * message. Reward child views are built with InstantiateView and destroyed when removed from the
 * collection.
 */
using UnityEngine;
using uFrame.MVVM.Views;
using System;
using uFrame.MVVM.ViewModels;
using DG.Tweening;
using UnityEngine.UI;
using uFrame.Kernel;
using com.lanbeto.aya2.flatbuffers.multi;

public class BattleRewardView : BattleRewardViewBase {
    public Text ButtonNextText;
    public Text FirstClearRewardText;
    public Text TotalEventPointText;
    public Text EventPointText;
    /// <summary>
    /// Container for the first-clear reward row. Event dungeons reuse it to show event points, so
    /// it is switched on for them even when there is no first-clear reward name.
    /// </summary>
    public GameObject FisrtReward;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
    }
    public override void ResultDataChanged(BattleResultData arg1)
    {
        // A null result leaves every label and the row as they were.
        if (arg1 == null) {
            return;
        }

        // Hidden when the first-clear reward name is null or empty; the event branch below may
        // turn it back on.
        SetActive(FisrtReward.gameObject, !string.IsNullOrEmpty(arg1.FirstClearRewardName));

        // Formatted even when the name is empty, so the text holds the localized template with an
        // empty placeholder while its row is hidden.
        string strFirstClearReward = string.Format(Localize.Get("BattleReward_FirstClear"), arg1.FirstClearRewardName);
        SetText(FirstClearRewardText, strFirstClearReward);

        BattleDungeonResultData dungeonResultData = arg1 as BattleDungeonResultData;
        if (dungeonResultData != null) {
            // Event dungeons repurpose the first-clear row: it is forced visible, its first-clear
            // text is blanked and the two point labels are filled instead.
            if (dungeonResultData.DungeonType == DungeonType.Event) {
                SetActive(FisrtReward.gameObject, true);

                // Points earned in this battle are the total after it minus the total before it.
                // For example, PreEventPoint 120 and TotalEventPoint 150 show 30.
                int point = dungeonResultData.TotalEventPoint - dungeonResultData.PreEventPoint;

                FirstClearRewardText.text = string.Empty;
                EventPointText.text = string.Format(Localize.Get("BattleReward_Event_Point"), point);
                TotalEventPointText.text = string.Format(Localize.Get("BattleReward_Total_Event_Point"), dungeonResultData.TotalEventPoint);
            }
        } else {
            // These two labels are cleared only for results that are not a
            // BattleDungeonResultData.
            EventPointText.text = string.Empty;
            TotalEventPointText.text = string.Empty;
        }

        // Arena-friend and PVP both read Continue. Any type not listed, including realtime boss
        // battles, labels the button Home.
        switch (arg1.BattleType)
        {
            case BattleType.BattleCampaign:
                ButtonNextText.text = Localize.Get("NextCampaign");
                break;
            case BattleType.BattleCastleTower:
                ButtonNextText.text = Localize.Get("NextTower");
                break;
            case BattleType.BattleDungeon:
                ButtonNextText.text = Localize.Get("NextDungeon");
                break;
            case BattleType.BattleArenaFriend:
                ButtonNextText.text = Localize.Get("Continue");
                break;
            case BattleType.BattlePVP:
                ButtonNextText.text = Localize.Get("Continue");
                break;
            default:
                ButtonNextText.text = Localize.Get("Home");
                break;
        }

    }
    /// <summary>
    /// Called for each item added to the Rewards collection; the child view is built from that
    /// item's view model.
    /// </summary>
    public override ViewBase RewardsCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }
    /// <summary>
    /// After the base removal the view's GameObject is destroyed rather than pooled.
    /// </summary>
    public override void RewardsRemoved(ViewBase view)
    {
        base.RewardsRemoved(view);
        if (view != null && view.gameObject != null) {
            Destroy(view.gameObject);
        }
    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void GoHomeExecuted(GoHomeCommand command)
    {
        // Campaign and dungeon may first show the add-friend flow and quit only when it completes;
        // realtime boss battles must leave the room on the server before quitting. The reward closes
        // first, without its close going on (GoContinue).
        this.Publish(new ClosePopupCommand() { ContentType = typeof(BattleRewardViewModel), BeforeClose = vm => { } });
        // Castle tower, arena-friend and PVP quit at once. Types not listed do nothing more once
        // the popup has closed.
        switch (BattleReward.ResultData.BattleType)
        {
            case BattleType.BattleCampaign:
                // Wrapped in an action so the same quit can run directly or be handed to AddFriend
                // as its completion.
                Action storyCampaignComplete = () => {
                    QuitBattle();
                    BattleCampaignResultData result = (BattleCampaignResultData)BattleReward.ResultData;
                };

                if (HasAddFriend()) {
                    AddFriend(storyCampaignComplete);
                } else {
                    storyCampaignComplete();
                }
                break;
            case BattleType.BattleCastleTower:
                QuitBattle();
                break;
            case BattleType.BattleDungeon:
                Action goToHome = () => {
                    QuitBattle();
                    BattleDungeonResultData result = (BattleDungeonResultData)BattleReward.ResultData;
                };

                if (HasAddFriend()) {
                    AddFriend(goToHome);
                } else {
                    goToHome();
                }

                break;
            case BattleType.BattleArenaFriend:
                 QuitBattle();
                 break;
            case BattleType.BattlePVP:
                QuitBattle();
                break;

            case BattleType.BattleSpecialBossRealtime:
                // QuitBattle runs only after the server answers the go-back message. On an error
                // the player is offered a retry instead.
                LeaveBattleDone((obj) => {
                    Debug.Log("Go Home");
                    QuitBattle();
                });
                break;

            default:
                break;
        }

    }

    /// <summary>
    /// Closes the popup matched by the BattleRewardViewModel type.
    /// </summary>
    public override void ClosePopup()
    {
        this.Publish(new ClosePopupCommand() { ContentType = typeof(BattleRewardViewModel) });
    }

    public override void GoContinueExecuted(GoContinueCommand command)
    {
        // Each case quits the battle and then schedules the screen for that mode: the adventure
        // map for campaign, the castle tower, the dungeon map, the social screen for arena-friend,
        // the arena for PVP, and room detail for a realtime boss. Unlisted types do nothing.
        switch (BattleReward.ResultData.BattleType)
        {

            case BattleType.BattleCampaign:
                Action storyCampaignComplete = () => {
                    QuitBattle();
                    // The map is scheduled with a loading display, and only after QuitBattle has
                    // been called.
                    uFrameKernel.Instance.Publish(new OpenScreenCommand() {
                        ContentType = typeof(AdventureMapViewModel),
                        Schedule = true,
                        ShowLoading = true,
                        AfterShow = (vm) => {
                            BattleCampaignResultData result1 = (BattleCampaignResultData)BattleReward.ResultData;
                        }
                    });
                };

                if (HasAddFriend()) {
                    AddFriend(storyCampaignComplete);
                } else {
                    storyCampaignComplete();
                }
                break;
            case BattleType.BattleCastleTower:
                QuitBattle();
                uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(CastleTowerViewModel), Schedule = true });
                break;
            case BattleType.BattleDungeon:
                Action goToNextDungeon = () => {
                    QuitBattle();
                    BattleDungeonResultData result = (BattleDungeonResultData)BattleReward.ResultData;
                    uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(AdventureDungeonViewModel), Schedule = true });
                };

                if (HasAddFriend()) {
                    AddFriend(goToNextDungeon);
                } else {
                    goToNextDungeon();
                }

                break;
            case BattleType.BattleArenaFriend:
                QuitBattle();
                uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(SocialScreenViewModel), Schedule = true });
                break;
            case BattleType.BattlePVP:
                QuitBattle();
                uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(ArenaViewModel), Schedule = true });
                break;

            case BattleType.BattleSpecialBossRealtime:
                // The server's reply arrives as obj and is cast to RoomUpdateRecv. It is set as
                // RoomMsg when the room view model is created, so that screen starts from the room
                // state the server returned.
                LeaveBattleDone((obj) => {
                    Debug.Log("Go Continue");
                    QuitBattle();
                    uFrameKernel.Instance.Publish(new OpenScreenCommand() {
                        ContentType = typeof(RoomInfoDetailViewModel),
                        OnCreatedViewModel = (model) => {
                            RoomInfoDetailViewModel m = (RoomInfoDetailViewModel) model;
                            m.RoomMsg = (RoomUpdateRecv) obj;
                        },
                        Schedule = true
                    });
                });
                break;

            default:
                break;
        }
    }


    /// <summary>
    /// Sends the go-back message for the current realtime room and passes the reply to callback.
    /// The message bytes are built once from the room id, so every retry resends the same data.
    /// </summary>
    private void LeaveBattleDone(Action<object> callback) {
        // Declared before it is assigned so that the lambda can call itself again from the retry
        // popup's action.
        Action goContinue = null;

        // The cast expects the active battle view model to be a realtime boss battle; only the
        // realtime case calls this method.
        BattleSpecialBossRealtimeViewModel m = (BattleSpecialBossRealtimeViewModel) BattleManager.Instance.battleViewModel;
        byte[] data = BattleRealtimeBuilder.GetDataForGoBack(m.BattleMultiInputData.RoomId);

        goContinue = () => {
            uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());

            Service<BattleRealtimeClient>.Instance.SendMsg(data,
                (obj) => {
                    // Both the success and error paths close the waiting popup opened in
                    // goContinue before moving on.
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                    callback(obj);
                },
                (e) => {
                    uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
                    // Each retry reopens the waiting popup and sends again; the code sets no limit
                    // on the number of retries.
                    uFrameKernel.Instance.Publish(new OpenRetryPopupCommand { Content = Localize.Get("Battle_Realtime_Go_Back_Room_Error_Content"), Action = () => { goContinue(); } });
                }
            );
        };

        goContinue();
    }

}
