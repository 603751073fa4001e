/*
 * Guides the player from the home screen into the hero menu and the deck editor, has them place
 * their most recently received hero into the first deck slot, and then leads them back out. The
 * footer menu is shown first so the hero menu button can be pointed at. Each step hands the next
 * one in as a callback, and trigger waits hold the chain until the expected screen appears. After
 * the deck edit succeeds, the tutorial is marked finished and two back presses are pointed at. The
 * adventure tutorial is then checked at once if the player is already home, or else after the home
 * page appears.
 */
namespace Tutorial
{
    using System.Linq;
    using UnityEngine;

    public class EditDeckTutorial : TutorialAction
    {
        public override void Execute()
        {
            var view = GameObject.FindObjectOfType<MenuBarView>();
            if (view != null)
            {
                view.ShowFooterMenu();
            }

            this.ShowStory("BeginEditDeckTutorialStory", () =>
            {
                this.ShowPointerTarget("HeroMenuButton", Localize.Get("TUTORIAL_HERO_MENU_BUTTON"), pointer => pointer.LocalTranslate(0f, 40f, 0f), () =>
                {
                    this.LockUntilTrigger(TutorialTrigger.ShowHeroMenuScreen, () =>
                    {
                        this.ShowPointerTarget("EditDeckButton", Localize.Get("TUTORIAL_EDIT_DECK_BUTTON"), pointer => pointer.SetTextPosition(-110f), this.OnShowEditDeckScreen);
                    }, true);
                });
            });
        }

        private void OnShowEditDeckScreen()
        {
            this.LockUntilTrigger(TutorialTrigger.ShowEditDeckScreen, () =>
            {
                this.ShowStory("EditDeckScreenTutorialStory", () =>
                {
                    // The as cast gives null when the box view is not a HeroBoxView, and the story
                    // callback then returns without showing any pointer.
                    var iconParent = GameObject.FindObjectOfType<HeroDeckView>().HeroBoxView as HeroBoxView;
                    if (iconParent == null)
                    {
                        return;
                    }

                    // Scrolling is off while the hero icon is pointed at, so the list cannot be
                    // moved away from the pointer; it is switched back on once the icon step
                    // completes.
                    this.EnableScrolls(iconParent.gameObject, false);
                    // Takes the hero with the latest ReceivedDate, so a newly drawn hero wins over
                    // older ones; on a tie the first icon in child order is kept, because
                    // OrderByDescending is a stable sort.
                    var iconView = iconParent.goHeroContainer.GetComponentsInChildren<HeroIconView>()
                        .OrderByDescending(x => x.HeroIcon.Hero.ReceivedDate)
                        .FirstOrDefault();
                    if (iconView != null)
                    {
                        // The icon is set to force one click before it is pointed at, the same
                        // pairing that is used for the deck slot below.
                        iconView.ForceClickOneTime();
                        this.ShowPointer(iconView.gameObject, Localize.Get("TUTORIAL_EDIT_DECK_HERO_ICON_BUTTON"), "OnClickHeroIcon", pointer => pointer.LocalTranslate(0f, 0f, 0f).SetTextPosition(-130f), () =>
                        {
                            this.EnableScrolls(iconParent.gameObject, true);
                            // Takes the deck slot with the lowest sibling index, which is the
                            // first slot in its parent's order.
                            var deckSlotView = GameObject.FindObjectsOfType<HeroDeckSlotView>().OrderBy(x => x.transform.GetSiblingIndex()).FirstOrDefault();
                            if (deckSlotView != null)
                            {
                                deckSlotView.HeroDeckSlot.SetForceClickOneTime();
                                this.ShowPointer(deckSlotView.gameObject, Localize.Get("TUTORIAL_EDIT_DECK_SLOT_BUTTON"), "OnClickHeroDeckSlot", pointer => pointer.SetTextPosition(-130f), () =>
                                {
                                    this.LockUntilTrigger(TutorialTrigger.OnEditDeckSuccess, this.OnEditDeckSuccess, true);
                                });
                            }
                            else
                            {
                                Debug.LogError("HeroDeckSlotView Not Found");
                            }
                        });
                    }
                    else
                    {
                        Debug.LogError("Hero Icon Not Found");
                    }
                });
            }, true);
        }

        private void OnEditDeckSuccess()
        {
            Service<TutorialService>.Instance.SetFinish(TutorialDefine.EditDeck, () =>
            {
                this.ShowPointerBackButton(Localize.Get("TUTORIAL_EDIT_DECK_BACK_BUTTON"), () =>
                {
                    // The second back button pointer appears only 0.5 seconds after the first one
                    // completes.
                    this.LockUntilTime(0.5f, () =>
                    {
                        this.ShowPointerBackButton(Localize.Get("TUTORIAL_EDIT_DECK_BACK_BUTTON"), () =>
                        {
                            this.Finish(() =>
                            {
                                // When not at home, the service is flagged as waiting and all
                                // buttons are disabled until ShowHomePage fires. Both are reset
                                // before the adventure tutorial is checked, so the flag and the
                                // button state are restored on that path.
                                if (Service<HomeService>.Instance.AtHome)
                                {
                                    Service<TutorialService>.Instance.CheckTutorial(TutorialDefine.Adventure);
                                }
                                else
                                {
                                    Service<TutorialService>.Instance.SetIsWaitingTutorial(true);
                                    ButtonCommon.SetDisableAllButton();
                                    this.LockUntilTrigger(TutorialTrigger.ShowHomePage, () =>
                                    {
                                        Service<TutorialService>.Instance.SetIsWaitingTutorial(false);
                                        ButtonCommon.ResetDisableAllButton();
                                        Service<TutorialService>.Instance.CheckTutorial(TutorialDefine.Adventure);
                                    }, true);
                                }
                            });
                        });
                    });
                });
            });
        }
    }
}
