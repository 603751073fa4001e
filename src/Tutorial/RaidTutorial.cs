/*
 * Runs the raid tutorial once a RaidCreateTutorialRequest answers, with Start as that request's
 * callback. Start first replaces any RaidTimeout handler with one that resets the event system,
 * finishes the current tutorial and shows a translated status message. The chain then unlocks
 * raids, opens the battle menu and the raid screen, runs auto formation in the deck editor, and
 * points at the start button of the first raid the player found. If no such raid is on screen,
 * RaidTimeout is raised instead. After the battle the tutorial is marked finished on either
 * outcome, and it ends with a raid maintenance check.
 */
namespace Tutorial
{
    using System.Linq;
    using UnityEngine;

    public class RaidTutorial : TutorialAction
    {
        public override void Execute()
        {
            var request = new RaidCreateTutorialRequest();
            request.Request(this.Start);
        }

        private void Start()
        {
            // Drops whatever is registered under RaidTimeout before adding this handler, so
            // running Start again does not stack handlers.
            EventNotifier<TutorialEvent>.Instance.Remove("RaidTimeout");
            this.OnEvent("RaidTimeout", () =>
            {
                EventSystemManager.Instance.Reset();
                Service<TutorialService>.Instance.SetFinishCurrentTutorial();
                var message = ApiTranslator.TranslateStatus(com.lanbeto.aya2.flatbuffers.common.StatusCode.SYSTEM_PARAM_INVALID);
                RequestHelper.ShowMessage(message, null);
            });
            this.ShowUnlockStory(UnlockFeatureType.Raid, () =>
            {
                this.ShowPointerTarget("ButtonBattle", Localize.Get("TUTORIAL_BATTLE_BUTTON"), pointer => pointer.PointRight().SetTextPosition(70f), () =>
                {
                    this.LockUntilTrigger(TutorialTrigger.ShowMenuBattle, () =>
                    {
                        this.ShowPointerTarget("RaidMenuButton", Localize.Get("TUTORIAL_RAID_MENU_BUTTON"), pointer => pointer.SetTextPosition(250f), () =>
                        {
                            this.LockUntilTrigger(TutorialTrigger.ShowRaidScreen, () =>
                            {
                                this.ShowStory("RaidTutorialStory", this.PointToEditDeck);
                            }, true);
                        });
                    }, true);
                });
            });
        }

        private void PointToEditDeck()
        {
            this.ShowPointerTarget("RaidEditDeck", Localize.Get("TUTORIAL_RAID_EDIT_DECK_BUTTON"), pointer => pointer.SetLocalRotate(-100f), () =>
            {
                this.LockUntilTrigger(TutorialTrigger.ShowEditDeckScreen, () =>
                {
                    // AutoFormation gets the AutoFormationHero target, the confirm text and the
                    // pointer setup. Its continuation points at the back button, and the raid
                    // screen trigger then leads to the info story.
                    this.AutoFormation("AutoFormationHero", Localize.Get("TUTORIAL_RAID_AUTO_FORMATION_CONFIRM"), pointer => pointer.SetTextPosition(-205f), () =>
                    {
                        this.ShowPointerBackButton(Localize.Get("TUTORIAL_RAID_BACK_BUTTON"), () =>
                        {
                            this.LockUntilTrigger(TutorialTrigger.ShowRaidScreen, () =>
                            {
                                this.ShowStory("RaidInfoStory", this.PointToRaid);
                            }, true);
                        });
                    });
                }, true);
            });
        }

        private void PointToRaid()
        {
            // Raid stage items are sorted by sibling index, so the first one in layout order that
            // the player found is chosen.
            var buttonView = GameObject.FindObjectsOfType<RaidStageItemView>().OrderBy(x => x.transform.GetSiblingIndex()).FirstOrDefault(x =>
            {
                return x.RaidStageItem.UserRaid.IsMyFoundRaid();
            });
            if (buttonView != null)
            {
                this.OnEvent("NotEnoughHeroConfirm", () =>
                {
                    this.ConfirmNotEnoughHero(Localize.Get("TUTORIAL_BATTLE_PREPARE_YES_BUTTON"));
                });
                // OnEndBattle is this pointer's continuation, so the EndBattle handler is
                // registered only after the start button step completes.
                this.ShowPointerTarget(buttonView.ButtonStart, Localize.Get("TUTORIAL_JOIN_RAID_BUTTON"), pointer => pointer.SetTextPosition(-150f).LocalTranslate(0f, 0f, 0f), this.OnEndBattle);
            }
            else
            {
                EventNotifier<TutorialEvent>.Instance.Notify("RaidTimeout");
            }
        }

        private void OnEndBattle()
        {
            // isWin is never branched on: both outcomes record the finish, wait 2.5 seconds and
            // then point at the return button.
            this.OnEvent<bool>("EndBattle", isWin =>
            {
                Service<TutorialService>.Instance.SetFinish(TutorialDefine.Raid);
                this.LockUntilTime(2.5f, () =>
                {
                    this.ShowPointerTarget("RaidReturnButton", Localize.Get("TUTORIAL_RAID_RETURN_BUTTON"), pointer => pointer.SetTextPosition(100f), () =>
                    {
                        this.LockUntilTrigger(TutorialTrigger.ShowRaidScreen, () =>
                        {
                            this.ShowStory("FinishRaidTutorialStory", () =>
                            {
                                this.Finish();
                                this.OnEnd();
                            });
                        }, true);
                    });
                });
            });
        }

        private void OnEnd()
        {
            Service<MaintenanceService>.Instance.CheckMaintenance(FeatureDefine.BATTLE_RAID);
        }
    }
}
