/*
 * Walks the player through the dungeon feature as one chain of nested callbacks. Each step shows a
 * story or a pointer and receives the next step as its continuation, so the steps run strictly in
 * order. The chain goes from the unlock story to the adventure button, the dungeon menu, a story,
 * the tutorial dungeon's view and the start button, then on to battle preparation and a deck
 * check. When the battle ends, the tutorial is marked finished whether the player won or lost. A
 * win goes on through the win box and reward screens, a loss goes to OnLoseBattle, and both paths
 * end with a maintenance check for the dungeon feature.
 */
namespace Tutorial
{
    using System.Linq;
    using UnityEngine;

    public class DungeonTutorial : TutorialAction
    {
        public override void Execute()
        {
            Service<MasterResourceService>.Instance.SetDownloadDungeon();
            this.ShowUnlockStory(UnlockFeatureType.SPDungeon, () =>
            {
                this.ShowPointerTarget("AdventureButton", Localize.Get("TUTORIAL_ADVENTURE_BUTTON"), pointer => pointer.PointRight(), () =>
                {
                    this.LockUntilTrigger(TutorialTrigger.ShowAdventureMenu, () =>
                    {
                        this.ShowPointerTarget("DungeonMenuButton", Localize.Get("TUTORIAL_DUNGEON_MENU_BUTTON"), pointer => pointer.LocalTranslate(0f, -50f, 0f).SetTextPosition(190f), () =>
                        {
                            this.LockUntilTrigger(TutorialTrigger.ShowDungeonScreen, () =>
                            {
                                this.ShowStory("DungeonTutorialStory", () =>
                                {
                                    // Picks the first DungeonView on screen whose dungeon and user
                                    // dungeon are both set and whose master id TutorialService
                                    // reports as the tutorial dungeon. The null checks keep views
                                    // without data from throwing inside the predicate. If no view
                                    // matches, the chain stops here with no pointer and no further
                                    // step.
                                    var view = GameObject.FindObjectsOfType<DungeonView>().FirstOrDefault(x => x.Dungeon != null && x.Dungeon.UserDungeon != null && Service<TutorialService>.Instance.IsTutorialDungeon(x.Dungeon.UserDungeon.MasterId));
                                    if (view != null)
                                    {
                                        this.ShowPointer(view.gameObject, Localize.Get("TUTORIAL_SELECT_DUNGEON"), "OnSelectDungeon", pointer => pointer.SetTextPosition(-150f), () =>
                                        {
                                            this.ShowPointerTarget("DungeonStartButton", Localize.Get("TUTORIAL_DUNGEON_START_BUTTON"), pointer => pointer.SetTextPosition(0f), this.OnShowBattlePrepare);
                                        });
                                    }
                                });
                            }, true);
                        });
                    }, true);
                });
            });
        }

        /// <summary>
        /// Waits for the battle prepare popup, then runs CheckEmptyDeck with ShowPointerStart as
        /// its next step, so the prepare button is pointed at only after that check.
        /// </summary>
        private void OnShowBattlePrepare()
        {
            this.LockUntilTrigger(TutorialTrigger.ShowBattlePreparePopup, () =>
            {
                this.CheckEmptyDeck(this.ShowPointerStart);
            }, true);
        }

        /// <summary>
        /// Points at the prepare button and registers two handlers before the battle starts.
        /// NotEnoughHeroConfirm answers the not-enough-hero prompt with the localized yes text, and
        /// EndBattle receives whether the battle was won.
        /// </summary>
        private void ShowPointerStart()
        {
            this.ShowPointerPrepareButton(Localize.Get("TUTORIAL_BATTLE_PREPARE_DUNGEON_BUTTON"));
            this.OnEvent("NotEnoughHeroConfirm", () =>
            {
                this.ConfirmNotEnoughHero(Localize.Get("TUTORIAL_BATTLE_PREPARE_YES_BUTTON"));
            });
            this.OnEvent<bool>("EndBattle", isWin =>
            {
                // The finish is recorded before the branch, so the dungeon tutorial counts as done
                // after a loss too.
                Service<TutorialService>.Instance.SetFinish(TutorialDefine.Dungeon);
                if (isWin)
                {
                    this.LockUntilTrigger(TutorialTrigger.ShowWinBoxComplete, () =>
                    {
                        // If no BattleDungeonWinView is found, the win path stops here and neither
                        // OnFinish nor OnEnd runs.
                        var winView = GameObject.FindObjectsOfType<BattleDungeonWinView>().FirstOrDefault();
                        if (winView != null)
                        {
                            this.ShowPointerTarget("DungeonWinBox", Localize.Get("TUTORIAL_DUNGEON_WIN_BOX"), pointer => pointer.SetTextPosition(70f), () =>
                            {
                                this.LockUntilTrigger(TutorialTrigger.ShowBattleReward, () =>
                                {
                                    this.ShowPointerTarget("BattleRewardNextButton", Localize.Get("TUTORIAL_DUNGEON_REWARD_BUTTON"), pointer => pointer.PointRight().SetTextPosition(200f), () =>
                                    {
                                        this.LockUntilTrigger(TutorialTrigger.ShowDungeonScreen, () =>
                                        {
                                            this.ShowStory("FinishDungeonTutorialStory", () =>
                                            {
                                                // OnFinish runs before OnEnd, so the maintenance
                                                // check comes after the tutorial's own finish.
                                                this.OnFinish();
                                                this.OnEnd();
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
                    this.OnLoseBattle(this.OnEnd);
                }
            });
        }

        /// <summary>
        /// Shared last step of both battle outcomes: asks MaintenanceService to check the adventure
        /// dungeon feature.
        /// </summary>
        private void OnEnd()
        {
            Service<MaintenanceService>.Instance.CheckMaintenance(FeatureDefine.ADVENTURE_DUNGEON);
        }
    }
}
