/*
 * Scripts the castle tower tutorial as nested callbacks. It goes from the unlock story through the
 * adventure menu to the castle tower screen, and requires a CastleTowerView to continue past the
 * story. It force-clicks the tower arrow's ButtonSound, then passes through the detail screen and
 * battle preparation to the battle. The tutorial is marked finished when the battle ends, whatever
 * the result. A win leads through the win box, reward and final story. A loss goes through
 * OnLoseBattle. Both end in the ADVENTURE_TOWER maintenance check.
 */
using DG.Tweening;
using Spine.Unity;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class CastleTowerTutorial : TutorialAction
    {
        public override void Execute()
        {
            // Chain: unlock story, AdventureButton, ShowAdventureMenu trigger,
            // CastleTowerMenuButton, ShowCastleTowerScreen trigger, story, tower arrow, then
            // OnShowCastleTowerDetail.
            ShowUnlockStory(UnlockFeatureType.CastleTower, () =>
            {
                ShowPointerTarget("AdventureButton", Localize.Get("TUTORIAL_ADVENTURE_BUTTON"), pointer =>
                {
                    pointer.PointRight();
                }, () =>
                {
                    LockUntilTrigger(TutorialTrigger.ShowAdventureMenu, () =>
                    {
                        ShowPointerTarget("CastleTowerMenuButton", Localize.Get("TUTORIAL_CASTLE_TOWER_MENU_BUTTON"), pointer =>
                        {
                            // Shifts the pointer 50 units down and sets its text position to -100.
                            pointer.LocalTranslate(0, -50, 0).SetTextPosition(-100);
                        }, () =>
                        {
                            LockUntilTrigger(TutorialTrigger.ShowCastleTowerScreen, () =>
                            {
                                ShowStory("CastleTowerTutorialStory", () =>
                                {
                                    // Used only as a gate; if no CastleTowerView exists, nothing
                                    // after the story runs.
                                    CastleTowerView tower = GameObject.FindObjectsOfType<CastleTowerView>().FirstOrDefault();
                                    if (tower != null)
                                    {
                                        // This overload also takes an action on the target, which
                                        // force-clicks its ButtonSound, and the event name
                                        // OnShowTowerDetail.
                                        ShowPointerTarget("CastleTowerArrow", target =>
                                        {
                                            target.GetComponent<ButtonSound>().ForceClickOneTime();
                                        }, Localize.Get("TUTORIAL_CASTLE_TOWER_ARROW"), "OnShowTowerDetail", pointer =>
                                        {
                                            pointer.LocalTranslate(80, 40, 0).SetTextPosition(-200);
                                        }, OnShowCastleTowerDetail);
                                    }
                                });
                            }, true);
                        });
                    }, true);
                });
            });
        }

        private void OnShowCastleTowerDetail()
        {
            LockUntilTrigger(TutorialTrigger.ShowCastleTowerDetail, () =>
            {
                ShowPointerTarget("CastleTowerStartButton", Localize.Get("TUTORIAL_CASTLE_TOWER_START_BUTTON"), pointer =>
                {
                    pointer.LocalTranslate(0, 0, 0).SetTextPosition(200);
                }, () =>
                {
                    LockUntilTrigger(TutorialTrigger.ShowBattlePreparePopup, () =>
                    {
                        // Inside the CheckEmptyDeck continuation, the prepare pointer,
                        // not-enough-hero handler and battle end handler are set up before the
                        // battle starts.
                        CheckEmptyDeck(() =>
                        {
                            ShowPointerPrepareButton(Localize.Get("TUTORIAL_BATTLE_PREPARE_CASTLE_TOWER_BUTTON"));

                            OnEvent("NotEnoughHeroConfirm", () =>
                            {
                                ConfirmNotEnoughHero(Localize.Get("TUTORIAL_BATTLE_PREPARE_YES_BUTTON"));
                            });

                            OnEndBattle();
                        });
                    }, true);
                });
            }, true);
        }

        private void OnEndBattle()
        {
            OnEvent("EndBattle", (bool isWin) =>
            {
                // Runs before isWin is checked, so a loss also marks the tutorial finished.
                Service<TutorialService>.Instance.SetFinish(TutorialDefine.CastleTower);

                if (isWin)
                {
                    LockUntilTrigger(TutorialTrigger.ShowWinBoxComplete, () =>
                    {
                        BattleCastleTowerWinView winView = GameObject.FindObjectsOfType<BattleCastleTowerWinView>().FirstOrDefault();
                        // If no BattleCastleTowerWinView is found, nothing further runs on the win
                        // path.
                        if (winView != null)
                        {
                            ShowPointerTarget("CastleTowerWinBox", Localize.Get("TUTORIAL_CASTLE_TOWER_WIN_BOX"), pointer =>
                            {
                                pointer.SetTextPosition(70);
                            }, () =>
                            {
                                LockUntilTrigger(TutorialTrigger.ShowBattleReward, () =>
                                {
                                    ShowPointerTarget("BattleRewardNextButton", Localize.Get("TUTORIAL_CASTLE_TOWER_REWARD_BUTTON"), pointer =>
                                    {
                                        pointer.PointRight().SetTextPosition(-75);
                                    }, () =>
                                    {
                                        // After the reward, waits for the tower screen again
                                        // before the closing story, then OnFinish and OnEnd.
                                        LockUntilTrigger(TutorialTrigger.ShowCastleTowerScreen, () =>
                                        {
                                            ShowStory("FinishCastleTowerTutorialStory", () =>
                                            {
                                                OnFinish();
                                                OnEnd();
                                            });
                                        }, true);
                                    });
                                }, true);
                            });
                        }
                    }, true);
                }
                else
                {
                    // A loss goes straight to OnLoseBattle with OnEnd as its callback; no
                    // HomeService.Resume is called here.
                    OnLoseBattle(OnEnd);
                }
            });
        }

        private void OnEnd()
        {
            Service<MaintenanceService>.Instance.CheckMaintenance(FeatureDefine.ADVENTURE_TOWER);
        }
    }
}
