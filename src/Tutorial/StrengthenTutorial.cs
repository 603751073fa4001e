/*
 * Runs the strengthen tutorial as one deep chain of callbacks. After the strengthen screen trigger
 * and opening story, it points at hero icons 1 to 4 in the hero box, then at the start and accept
 * buttons. It then goes through the finish and result triggers and the result button. The last
 * step uses the strengthen screen trigger a second time before the closing story and Finish.
 */
using UnityEngine;
using uFrame.Kernel;

namespace Tutorial
{
    public class StrengthenTutorial : TutorialAction
    {

        public StrengthenTutorial()
        {
        }

        public override void Execute()
        {
            LockUntilTrigger(TutorialTrigger.ShowStrengthenScreen, () =>
            {
                ShowStory("BeginStrengthenStory", () =>
                {
                    var levelUpView = GameObject.FindObjectOfType<HeroLevelUpView>();
                    // A HeroBoxView of another type casts to null, and the tutorial stops here
                    // with scrolling untouched.
                    var heroBox = levelUpView.HeroBoxView as HeroBoxView;
                    if (heroBox == null)
                    {
                        return;
                    }
                    var parent = heroBox.goCustomHeroContainer.transform;
                    // Scrolling stays off across all four icon pointers and is turned back on
                    // before the start button step.
                    EnableScrolls(parent.gameObject, false);
                    // Same parent each time; the number picks icon 1 to 4 in order, and the text
                    // keys label the first as the base and the rest as materials.
                    ShowPointerHeroIcon(parent, 1, Localize.Get("TUTORIAL_STRENGTHEN_HERO_BASE"), null, () =>
                    {
                        ShowPointerHeroIcon(parent, 2, Localize.Get("TUTORIAL_STRENGTHEN_HERO_MATERIAL_1"), null, () =>
                        {
                            ShowPointerHeroIcon(parent, 3, Localize.Get("TUTORIAL_STRENGTHEN_HERO_MATERIAL_2"), null, () =>
                            {
                                ShowPointerHeroIcon(parent, 4, Localize.Get("TUTORIAL_STRENGTHEN_HERO_MATERIAL_3"), null, () =>
                                {
                                    EnableScrolls(parent.gameObject, true);
                                    ShowPointerTarget("StrengthenStartButton", Localize.Get("TUTORIAL_STRENGTHEN_START_BUTTON"), null, () =>
                                    {
                                        LockUntilTrigger(TutorialTrigger.ShowStrengthenConfirm, () =>
                                        {
                                            ShowPointerTarget("StrengthenAcceptButton", Localize.Get("TUTORIAL_STRENGTHEN_ACCEPT_BUTTON"), (pointer) =>
                                            {
                                                pointer.SetTextPosition(200);
                                            }, () =>
                                            {
                                                // ShowStrengthenResult is registered only inside the
                                                // OnFinishStrengthen continuation, so the two
                                                // triggers are handled in that order.
                                                LockUntilTrigger(TutorialTrigger.OnFinishStrengthen, () =>
                                                {
                                                    LockUntilTrigger(TutorialTrigger.ShowStrengthenResult, () =>
                                                    {
                                                        ShowPointerTarget("StrengthenResultButton", Localize.Get("TUTORIAL_STRENGTHEN_RESULT_BUTTON"), (pointer) =>
                                                        {
                                                            // A negative y puts the text box below its anchor,
                                                            // unlike the positive values used in the other
                                                            // steps.
                                                            pointer.SetTextPosition(-100);
                                                        }, () =>
                                                        {
                                                            // The opening trigger is reused here, after the
                                                            // result button, to gate the closing story.
                                                            LockUntilTrigger(TutorialTrigger.ShowStrengthenScreen, () =>
                                                            {
                                                                ShowStory("EndStrengthenStory", Finish);
                                                            }, true);
                                                        });
                                                    }, true);
                                                }, true);
                                            });
                                        }, true);
                                    });
                                });
                            });
                        });
                    });
                });
            }, true);
        }
    }
}
