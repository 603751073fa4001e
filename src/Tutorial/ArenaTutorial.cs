/*
 * Scripts the arena tutorial as nested callbacks. It runs from the unlock story through the battle
 * menu and arena screen to battle preparation. After the battle it points back to the arena
 * screen. The tutorial is marked finished as soon as the battle ends, win or lose. The final story
 * leads into the BATTLE_ARENA maintenance check.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class ArenaTutorial : TutorialAction
    {
        public override void Execute()
        {
            // Chain: unlock story, ButtonBattle, ShowMenuBattle trigger, ArenaMenuButton,
            // ShowArenaScreen trigger, story, ArenaStartButton, then OnShowBattlePrepare.
            ShowUnlockStory(UnlockFeatureType.Arena, () =>
            {
                ShowPointerTarget("ButtonBattle", Localize.Get("TUTORIAL_BATTLE_BUTTON"), pointer =>
                {
                    pointer.PointRight().SetTextPosition(70);
                }, () =>
                {
                    LockUntilTrigger(TutorialTrigger.ShowMenuBattle, () =>
                    {
                        ShowPointerTarget("ArenaMenuButton", Localize.Get("TUTORIAL_ARENA_MENU_BUTTON"), pointer =>
                        {
                            pointer.SetTextPosition(200);
                        }, () =>
                        {
                            LockUntilTrigger(TutorialTrigger.ShowArenaScreen, () =>
                            {
                                ShowStory("ArenaTutorialStory", () =>
                                {
                                    ShowPointerTarget("ArenaStartButton", Localize.Get("TUTORIAL_ARENA_START_BUTTON"), pointer =>
                                    {
                                        pointer.SetTextPosition(40);
                                    }, OnShowBattlePrepare);
                                });
                            }, true);
                        });
                    }, true);
                });
            });
        }

        private void OnShowBattlePrepare()
        {
            LockUntilTrigger(TutorialTrigger.ShowBattlePreparePopup, () =>
            {
                // ShowPointerStart is passed to CheckEmptyDeck as its continuation.
                CheckEmptyDeck(ShowPointerStart);
            }, true);
        }

        private void ShowPointerStart()
        {
            ShowPointerPrepareButton(Localize.Get("TUTORIAL_BATTLE_PREPARE_ARENA_BUTTON"));

            OnEvent("NotEnoughHeroConfirm", () =>
            {
                ConfirmNotEnoughHero(Localize.Get("TUTORIAL_BATTLE_PREPARE_YES_BUTTON"));
            });

            // Both handlers are registered before the battle begins.
            OnEvent("EndBattle", (bool isWin) =>
            {
                // Runs on any outcome and before the 2.5 second wait, so the tutorial is recorded
                // as finished even if the return steps never complete.
                Service<TutorialService>.Instance.SetFinish(TutorialDefine.Arena);

                LockUntilTime(2.5f, () =>
                {
                    ShowPointerTarget("ArenaReturnButton", Localize.Get("TUTORIAL_ARENA_RETURN_BUTTON"), pointer =>
                    {
                        pointer.SetTextPosition(100);
                    }, () =>
                    {
                        LockUntilTrigger(TutorialTrigger.ShowArenaScreen, () =>
                        {
                            ShowStory("FinishArenaTutorialStory", () =>
                            {
                                // OnFinish runs before the maintenance check in OnEnd.
                                OnFinish();
                                OnEnd();
                            });
                        }, true);
                    });
                });
            });
        }

        private void OnEnd()
        {
            Service<MaintenanceService>.Instance.CheckMaintenance(FeatureDefine.BATTLE_ARENA);
        }
    }
}
