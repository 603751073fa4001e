/*
 * Scripts the castle rush tutorial. Execute clears the static IsEndBattle flag, then either starts
 * from the unlock story and battle menu or, when ExecuteFromCastleRushTop is set, jumps straight
 * to waiting for the castle rush top popup. An input lock is held between pressing
 * ButtonCastleRush and the popup appearing, or until the not-in-guild event fires. In that case
 * the tutorial stops and a join-guild story closes the top layer. The battle, result button and
 * final story lead to the BATTLE_RUSH maintenance check.
 */
using System;
using DG.Tweening;
using Spine.Unity;
using uFrame.Kernel;
using UnityEngine;

namespace Tutorial
{
    public class CastleRushTutorial : TutorialAction
    {
        /// <summary>
        /// Static and public: cleared at the start of each Execute and set once the battle ends,
        /// win or lose.
        /// </summary>
        public static bool IsEndBattle = false;

        /// <summary>
        /// Cleared by OnReset, so it applies to one run unless set again.
        /// </summary>
        public bool ExecuteFromCastleRushTop = false;

        public override void OnReset()
        {
            ExecuteFromCastleRushTop = false;
        }

        public override void Execute()
        {
            IsEndBattle = false;

            // Skips the unlock story and menu pointers; no onShow is passed, so no lock is
            // released here.
            if (ExecuteFromCastleRushTop)
            {
                OnShowCastleRushTop();
                return;
            }

            ShowUnlockStory(UnlockFeatureType.CastleRush, () =>
            {
                // Uses the overload without pointer setup.
                ShowPointerTarget("ButtonBattle", Localize.Get("TUTORIAL_BATTLE_BUTTON"), () =>
                {
                    LockUntilTrigger(TutorialTrigger.ShowMenuBattle, () =>
                    {
                        ShowPointerTarget("ButtonCastleRush", Localize.Get("TUTORIAL_CASTLE_RUSH_BUTTON"), pointer =>
                        {
                            pointer.SetTextPosition(-100).LocalTranslate(0, 100, 0);
                        }, () =>
                        {
                            // must unlock ShowCastleRushTopPopup to show
                            EventSystemManager.Instance.Lock(string.Empty);
                            // The lock taken just above with an empty key is released by onShow
                            // when the top popup appears, or by the NotInGuildCastleRush handler
                            // below.
                            OnShowCastleRushTop(() =>
                            {
                                EventSystemManager.Instance.Unlock(string.Empty);
                            });

                            // Not in a guild: release the lock, stop the tutorial, then close the
                            // top layer after the join-guild story.
                            OnEvent("NotInGuildCastleRush", () =>
                            {
                                EventSystemManager.Instance.Unlock(string.Empty);

                                Service<TutorialService>.Instance.StopCurrentTutorial();

                                ShowStory("RequireJoinGuildStory", () =>
                                {
                                    uFrame.Kernel.uFrameKernel.Instance.Publish(new CloseTopLayerCommand());
                                });
                            });
                        });
                    }, true);
                });
            });
        }

        /// <summary>
        /// onShow is optional and runs first when ShowCastleRushTopPopup fires, before the start
        /// button pointer.
        /// </summary>
        private void OnShowCastleRushTop(Action onShow = null)
        {
            OnEvent("ShowCastleRushTopPopup", () =>
            {
                if (onShow != null)
                {
                    onShow();
                }

                ShowPointerTarget("CastleRushTopStartButton", Localize.Get("TUTORIAL_CASTLE_RUSH_TOP_START_BUTTON"), pointer =>
                {
                    pointer.SetTextPosition(90);
                }, () =>
                {
                    LockUntilTrigger(TutorialTrigger.ShowCastleRushScreen, () =>
                    {
                        ShowPointerTarget("ButtonStartCastleRushBattle", Localize.Get("TUTORIAL_START_CASTLE_RUSH_BATTLE_BUTTON"), pointer =>
                        {
                            pointer.SetTextPosition(30);
                        }, OnShowBattlePrepare);
                    }, true);
                });
            });
        }
        private void OnShowBattlePrepare()
        {
            LockUntilTrigger(TutorialTrigger.ShowBattlePreparePopup, () =>
            {
                CheckEmptyDeck(ShowPointerStart);
            }, true);
        }

        private void ShowPointerStart()
        {
            ShowPointerPrepareButton(Localize.Get("TUTORIAL_BATTLE_PREPARE_BUTTON"));

            OnEvent("NotEnoughHeroConfirm", () =>
            {
                ConfirmNotEnoughHero(Localize.Get("TUTORIAL_BATTLE_PREPARE_YES_BUTTON"));
            });

            OnEvent("EndBattle", (bool isWin) =>
            {
                // Set on any outcome, then a 2 second wait before pointing at the result button.
                IsEndBattle = true;
                LockUntilTime(2, () =>
                {
                    ShowPointerTarget("CastleRushResultButton", Localize.Get("TUTORIAL_CASTLE_RUSH_RESULT_BUTTON"), pointer =>
                    {
                        pointer.SetTextPosition(50);
                    }, () =>
                    {
                        // Passes false as the last argument, where the other LockUntilTrigger
                        // calls here pass true.
                        LockUntilTrigger(TutorialTrigger.ShowCastleRushScreen, () =>
                        {
                            ShowStory("FinishCastleRushTutorialStory", () =>
                            {
                                // Finish runs before the maintenance check in OnEnd.
                                Finish();
                                OnEnd();
                            });
                        }, false);
                    });
                });
            });
        }

        private void OnEnd()
        {
            Service<MaintenanceService>.Instance.CheckMaintenance(FeatureDefine.BATTLE_RUSH);
        }
    }
}
