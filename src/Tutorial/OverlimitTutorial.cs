/*
 * Runs inside the overlimit screen. After its trigger and story, it disables scrolling and points
 * in turn at the base hero and then one material hero from the tutorial setting, both of rarity
 * Six. It then points through the start and accept buttons and waits for success and for the
 * result screen. It finishes after the new-hero screen closes and the end story plays.
 */
namespace Tutorial
{
    public class OverlimitTutorial : TutorialAction
    {
        public override void Execute()
        {
            this.LockUntilTrigger(TutorialTrigger.ShowOverlimitScreen, () =>
            {
                this.ShowStory("BeginOverlimitStory", () =>
                {
                    var setting = Service<TutorialService>.Instance.GetSetting();
                    // The as cast yields null when the box view is not a HeroBoxView; the story
                    // callback then returns and the chain ends there.
                    var iconParent = UnityEngine.Object.FindObjectOfType<HeroOverLimitNewView>().HeroBoxView as HeroBoxView;
                    if (iconParent == null)
                    {
                        return;
                    }

                    this.EnableScrolls(iconParent.gameObject, false);
                    // Each hero icon pointer gets the custom hero container, a hero from the
                    // setting, RarityType.Six, a number (30 for the base hero, 1 for the material)
                    // and its text. The material pointer is shown only after the base one
                    // completes.
                    this.ShowPointerHeroIcon(iconParent.goCustomHeroContainer.transform, setting.OverlimitHeroBase, RarityType.Six, 30, Localize.Get("TUTORIAL_OVERLIMIT_HERO_BASE"), null, () =>
                    {
                        this.ShowPointerHeroIcon(iconParent.goCustomHeroContainer.transform, setting.OverlimitHeroMaterial1, RarityType.Six, 1, Localize.Get("TUTORIAL_OVERLIMIT_HERO_MATERIAL_1"), null, () =>
                        {
                            // Scrolling is switched back on once both hero icons are done, before
                            // the start button is pointed at.
                            this.EnableScrolls(iconParent.gameObject, true);
                            this.ShowPointerTarget("OverlimitStartButton", Localize.Get("TUTORIAL_OVERLIMIT_START_BUTTON"), null, () =>
                            {
                                this.LockUntilTrigger(TutorialTrigger.ShowOverlimitConfirm, () =>
                                {
                                    this.ShowPointerTarget("OverlimitAcceptButton", Localize.Get("TUTORIAL_OVERLIMIT_ACCEPT_BUTTON"), pointer => pointer.SetTextPosition(200f), () =>
                                    {
                                        this.LockUntilTrigger(TutorialTrigger.OverlimitSuccess, () =>
                                        {
                                            this.LockUntilTrigger(TutorialTrigger.ShowOverlimitResult, () =>
                                            {
                                                // Registered before the result button is pointed at,
                                                // so each later OnInitOverlimit gets SkipCheckNoHero
                                                // set to true on its view model.
                                                this.OnEvent<HeroOverLimitNewViewModel>("OnInitOverlimit", viewModel =>
                                                {
                                                    viewModel.SkipCheckNoHero = true;
                                                });
                                                this.ShowPointerTarget("OverlimitResultButton", Localize.Get("TUTORIAL_OVERLIMIT_RESULT_BUTTON"), pointer => pointer.SetTextPosition(-100f).LocalTranslate(0f, -290f, 0f), () =>
                                                {
                                                    this.LockUntilTrigger(TutorialTrigger.OnCloseNewHeroScreen, () =>
                                                    {
                                                        this.ShowStory("EndOverlimitStory", this.Finish);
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
            }, true);
        }
    }
}
