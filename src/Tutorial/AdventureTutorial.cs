/*
 * Scripts the first adventure tutorial as a chain of nested callbacks. Each step shows a story or
 * pointer and hands the next step in as its completion action. The flow goes from the adventure
 * menu to the current map mission, the mission start popup, battle preparation (with an optional
 * summon friend) and the battle. It ends with the win box and reward, or the lose path. Handlers
 * for the battle campaign screen and battle end are registered together before the battle starts.
 * Completion is logged to AppsFlyer, then an optional story voice download prompt runs before the
 * ADVENTURE_MISSION maintenance check.
 */
using System;
using System.Linq;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

namespace Tutorial
{
    public class AdventureTutorial : TutorialAction
    {
        /// <summary>
        /// Entry point: story, then AdventureButton, then the ShowAdventureMenu trigger, then
        /// AdventureMenuButton, then OnShowAdventureMap.
        /// </summary>
        public override void Execute()
        {
            ShowStory("BeginAdventureTutorialStory", () =>
            {
                ShowPointerTarget("AdventureButton", Localize.Get("TUTORIAL_ADVENTURE_BUTTON"), pointer =>
                {
                    pointer.PointRight();
                }, () =>
                {
                    LockUntilTrigger(TutorialTrigger.ShowAdventureMenu, () =>
                    {
                        ShowPointerTarget("AdventureMenuButton", Localize.Get("TUTORIAL_ADVENTURE_MENU_BUTTON"), pointer =>
                        {
                            // Shifts the pointer 50 units down and sets its text position to 190.
                            pointer.LocalTranslate(0, -50, 0).SetTextPosition(190);
                        }, OnShowAdventureMap);

                    }, true);
                });
            });
        }

        private void OnShowAdventureMap()
        {
            LockUntilTrigger(TutorialTrigger.ShowAdventureMap, () =>
            {
                ShowStory("AdventureTutorialStory", () =>
                {
                    AdventureMapMissionView mission = null;
                    // The predicate both tests and stores the result, so when the continuation
                    // runs, mission holds the view whose AdventureMapMission.IsCurrentPosition is
                    // true.
                    LockUntil(() =>
                    {
                        mission = GameObject.FindObjectsOfType<AdventureMapMissionView>().FirstOrDefault(x => x.AdventureMapMission.IsCurrentPosition);
                        return mission != null;
                    }, () =>
                    {
                        // The mission may have no skeleton. If it has one, its renderer moves to
                        // the Overlay layer at order 104 while pointed at, and the original layer
                        // and order are saved for restoring.
                        SkeletonAnimation skeleton = mission.GetComponentInChildren<SkeletonAnimation>();
                        MeshRenderer skeletonRenderer = null;
                        string saveLayer = string.Empty;
                        int saveOrder = 0;
                        if (skeleton != null)
                        {
                            skeletonRenderer = skeleton.GetComponent<MeshRenderer>();
                            saveLayer = skeletonRenderer.sortingLayerName;
                            saveOrder = skeletonRenderer.sortingOrder;

                            skeletonRenderer.sortingLayerName = "Overlay";
                            skeletonRenderer.sortingOrder = 104;
                        }

                        mission.GetComponent<ButtonSound>().ForceClickOneTime();
                        ShowPointer(mission.gameObject, Localize.Get("TUTORIAL_ADVENTURE_MISSION_BUTTON"), "OnClickMission", pointer =>
                        {
                            pointer.SetTextPosition(50);
                        }, () =>
                        {
                            // Restores sorting only when a skeleton was found, since
                            // skeletonRenderer stays null otherwise.
                            if (skeletonRenderer != null)
                            {
                                skeletonRenderer.sortingLayerName = saveLayer;
                                skeletonRenderer.sortingOrder = saveOrder;
                            }

                            LockUntilTrigger(TutorialTrigger.ShowMissionStartPopup, () =>
                            {
                                ShowPointerTarget("MissionStartButton", Localize.Get("TUTORIAL_MISSION_START_BUTTON"), pointer =>
                                {
                                    pointer.SetTextPosition(80);
                                }, OnShowBattlePreparePopup);
                            }, true);
                        });
                    }, true);
                });
            }, true);
        }

        private void OnShowBattlePreparePopup()
        {
            // Two triggers are awaited in order: the prepare screen finishing loading, then its
            // popup showing.
            LockUntilTrigger(TutorialTrigger.OnLoadBattlePrepareDone, () =>
            {
                LockUntilTrigger(TutorialTrigger.ShowBattlePreparePopup, () =>
                {
                    ShowStory("AdventureSummonStory", () =>
                    {
                        // Picks the summon friend with the lowest sibling index; if none exists,
                        // the pointer goes straight to the prepare button.
                        SummonFriendView summonFriend = GameObject.FindObjectsOfType<SummonFriendView>().OrderBy(x => x.transform.GetSiblingIndex()).FirstOrDefault();
                        if (summonFriend != null)
                        {
                            // Scrolling under the friend's grandparent is disabled while the
                            // pointer is shown and turned back on in the completion callback
                            // before moving on.
                            EnableScrolls(summonFriend.transform.parent.parent.gameObject, false);

                            summonFriend.ButtonClick.ForceClickOneTime();
                            ShowPointer(summonFriend.gameObject, Localize.Get("TUTORIAL_ADVENTURE_SUMMON_BUTTON"), "OnSelectSummonFriend", pointer =>
                            {
                                pointer.SetTextPosition(-35).LocalTranslate(0, 0, 0);
                            }, () =>
                            {
                                EnableScrolls(summonFriend.transform.parent.parent.gameObject, true);

                                PointToPrepareButton();
                            });
                        }
                        else
                        {
                            PointToPrepareButton();
                        }
                    });
                }, true);
            }, true);
        }

        /// <summary>
        /// Registers the not-enough-hero, campaign screen and battle end handlers in one pass,
        /// before the battle starts, so each is in place when its event arrives.
        /// </summary>
        private void PointToPrepareButton()
        {
            ShowPointerPrepareButton(Localize.Get("TUTORIAL_BATTLE_PREPARE_BUTTON"));

            OnEvent("NotEnoughHeroConfirm", () =>
            {
                ConfirmNotEnoughHero(Localize.Get("TUTORIAL_BATTLE_PREPARE_YES_BUTTON"));
            });

            WaitTrigger(TutorialTrigger.ShowBattleCampaign, () =>
            {
                BattleCampaignView battle = GameObject.FindObjectOfType<BattleCampaignView>();
                if (battle != null)
                {
                    // Pause and chat are made non-interactable with a white disabled tint; the
                    // previous tints are kept for restoring once the mission guide is hidden.
                    Color savePause = SetDisableColor(battle.ButtonPause, Color.white);

                    Color saveChat = SetDisableColor(battle.ButtonChat, Color.white);

                    // The PrepareFirstTime handler receives a callback and withholds it until
                    // OnHideMissionGuide fires, so the next step waits for the guide to close.
                    OnEvent("PrepareFirstTime", (Action callback) =>
                    {
                        battle.ShowGuide();
                        OnEvent("OnHideMissionGuide", () =>
                        {
                            SetDisableColor(battle.ButtonPause, savePause);

                            SetDisableColor(battle.ButtonChat, saveChat);

                            callback();
                        });
                    });
                }
            });

            OnEndBattle();
        }

        /// <summary>
        /// Returns the previous DisableTargetColor. Interactable is set to false on every call,
        /// including the restoring calls, so only the tint is put back.
        /// </summary>
        private Color SetDisableColor(AnimButton button, Color color)
        {
            Color save = button.DisableTargetColor;
            button.DisableTargetColor = color;
            button.Interactable = false;

            return save;
        }

        private void OnEndBattle()
        {
            // Win: wait for the win box, point at it, then at the reward next button, then finish.
            // Loss: OnLoseBattle. Both paths resume HomeService before OnEnd.
            OnEvent("EndBattle", (bool isWin) =>
            {
                if (isWin)
                {
                    LockUntilTrigger(TutorialTrigger.ShowWinBoxComplete, () =>
                    {
                        BattleCampaignWinView winView = GameObject.FindObjectsOfType<BattleCampaignWinView>().FirstOrDefault();
                        // If no BattleCampaignWinView is found, nothing further runs on the win
                        // path.
                        if (winView != null)
                        {
                            ShowPointerTarget("AdventureWinBox", Localize.Get("TUTORIAL_ADVENTURE_BOX"), pointer =>
                            {
                                pointer.SetTextPosition(70);
                            }, () =>
                            {
                                LockUntilTrigger(TutorialTrigger.ShowBattleReward, () =>
                                {
                                    ShowPointerTarget("BattleRewardNextButton", Localize.Get("TUTORIAL_MISSION_REWARD_NEXT_BUTTON"), pointer =>
                                    {
                                        pointer.PointRight().SetTextPosition(220);
                                    }, () =>
                                    {
                                        // Finish runs before HomeService.Resume and OnEnd.
                                        Finish();

                                        Service<HomeService>.Instance.Resume();
                                        OnEnd();
                                    });
                                }, true);
                            });
                        }
                    }, true);
                }
                else
                {
                    OnLoseBattle(() =>
                    {
                        Service<HomeService>.Instance.Resume();
                        OnEnd();
                    });
                }

            });
        }

        private void OnEnd()
        {
            // The user id is sent as a string with the completion event.
            AppsFlyerTracking.AppsFlyerTrackEventWithUserId("Complete tutorial", Service<UserInfoService>.Instance.UserInfo.Id.ToString());

            // If story voice download is off, the confirmation gets CheckMaintenance as its
            // callback; otherwise the check runs at once.
            if (!Service<SettingService>.Instance.GetSetting().DownloadStoryVoice)
            {
                Service<SettingService>.Instance.ConfirmDownloadStoreVoice(CheckMaintenance);
            }
            else
            {
                CheckMaintenance();
            }
        }

        private void CheckMaintenance()
        {
            Service<MaintenanceService>.Instance.CheckMaintenance(FeatureDefine.ADVENTURE_MISSION);
        }
    }
}
