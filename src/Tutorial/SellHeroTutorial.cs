/*
 * Runs the sell-hero tutorial as nested callbacks. After the sell screen trigger and opening
 * story, it points at five hero icons picked by ids from the tutorial setting, then at the start
 * and accept buttons. On the success trigger it plays the closing story and reloads the hero box.
 * The SellHeroView found early is kept in a field so the later success step can reach it.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;

namespace Tutorial
{
    public class SellHeroTutorial : TutorialAction
    {
        private SellHeroView _sellHeroView;

        public SellHeroTutorial()
        {
        }

        public override void Execute()
        {
            LockUntilTrigger(TutorialTrigger.ShowSellHeroScreen, () =>
            {
                ShowStory("BeginSellHeroStory", () =>
                {
                    var setting = TutorialService.Instance.GetSetting();
                    _sellHeroView = GameObject.FindObjectOfType<SellHeroView>();
                    // A HeroBoxView of another type casts to null and ends the tutorial at this
                    // step.
                    var iconParent = _sellHeroView.HeroBoxView as HeroBoxView;
                    if (iconParent == null)
                    {
                        return;
                    }
                    // The list order differs from the setting's numbering: SellHero3, 4 and 5 come
                    // before 1 and 2.
                    var listIds = new List<long>()
                    {
                        setting.SellHero3,
                        setting.SellHero4,
                        setting.SellHero5,
                        setting.SellHero1,
                        setting.SellHero2,
                    };
                    // Pointing each hero icon & continuing
                    EnableScrolls(iconParent.gameObject, false);
                    // The callback indexes listButton 0 to 4 in turn, so it needs at least five
                    // entries; fewer would throw on indexing.
                    GetListHeroIcon(iconParent.goCustomHeroContainer.transform, listIds, (listButton) =>
                    {
                        ShowPointerHeroIcon(listButton[0], Localize.Get("TUTORIAL_SELL_HERO_1"), null, () =>
                        {
                            ShowPointerHeroIcon(listButton[1], Localize.Get("TUTORIAL_SELL_HERO_2"), null, () =>
                            {
                                ShowPointerHeroIcon(listButton[2], Localize.Get("TUTORIAL_SELL_HERO_3"), null, () =>
                                {
                                    ShowPointerHeroIcon(listButton[3], Localize.Get("TUTORIAL_SELL_HERO_4"), null, () =>
                                    {
                                        ShowPointerHeroIcon(listButton[4], Localize.Get("TUTORIAL_SELL_HERO_5"), null, () =>
                                        {
                                            // Scrolling comes back on only after the fifth icon
                                            // step, just before the start button pointer.
                                            EnableScrolls(iconParent.gameObject, true);
                                            ShowPointerStartButton();
                                        });
                                    });
                                });
                            });
                        });
                    });
                });
            }, true);
        }

        private void ShowPointerStartButton()
        {
            ShowPointerTarget("SellHeroStartButton", Localize.Get("TUTORIAL_SELL_HERO_START_BUTTON"), null, () =>
            {
                LockUntilTrigger(TutorialTrigger.ShowSellHeroConfirm, () =>
                {
                    ShowPointerTarget("SellHeroAcceptButton", Localize.Get("TUTORIAL_SELL_HERO_ACCEPT_BUTTON"), (pointer) =>
                    {
                        pointer.SetTextPosition(200);
                    }, () =>
                    {
                        LockUntilTrigger(TutorialTrigger.SellHeroSuccess, () =>
                        {
                            // Finish is handed to the closing story as its continuation, while the
                            // hero box code below runs as soon as the ShowStory call returns.
                            ShowStory("EndSellHeroStory", Finish);
                            // When SellHero.HeroBox is null, both the reload and the list-count
                            // flag are skipped.
                            if (_sellHeroView.SellHero.HeroBox != null)
                            {
                                _sellHeroView.SellHero.HeroBox.ExecuteOnLoadHero();
                                _sellHeroView.SellHero.HeroBox.IsShowNumberOfList = true;
                            }
                        }, true);
                    });
                }, true);
            });
        }
    }
}
