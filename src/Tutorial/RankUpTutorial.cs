/*
 * Runs the rank-up tutorial as one chain of callbacks, with each step handing the next in as its
 * continuation. It handles the rank-up screen trigger, points at a hero icon, and lifts the
 * material UI above the tutorial layer until the layer is clicked. It then walks the start, accept
 * and dressing-room buttons and the skin box and skin room screens before finishing.
 * IsFromDressingRoom, set from outside, swaps the opening story key and, after finishing, reopens
 * the skin box screen.
 */
using UnityEngine;
using uFrame.Kernel;

namespace Tutorial
{
    public class RankUpTutorial : TutorialAction
    {
        /// <summary>
        /// When true, the opening story gets an empty key instead of BeginRankUpStory, and Finish's
        /// callback publishes an open-screen command for the skin box.
        /// </summary>
        public bool IsFromDressingRoom;

        public RankUpTutorial()
        {
        }

        public override void Execute()
        {
            LockUntilTrigger(TutorialTrigger.ShowRankUpScreen, () =>
            {
                ShowStory(IsFromDressingRoom ? string.Empty : "BeginRankUpStory", () =>
                {
                    var setting = TutorialService.Instance.GetSetting();
                    var rankUpView = GameObject.FindObjectOfType<HeroRankUpNewView>();
                    // The as cast yields null when HeroBoxView is some other type, and the
                    // tutorial then stops here with no continuation.
                    var iconParent = rankUpView.HeroBoxView as HeroBoxView;
                    if (iconParent == null)
                    {
                        return;
                    }
                    // Scrolling stays off while pointing and comes back on only in the
                    // tutorial-layer click handler below.
                    EnableScrolls(iconParent.gameObject, false);
                    ShowPointerHeroIcon(iconParent.goCustomHeroContainer.transform, 1, Localize.Get("TUTORIAL_RANK_UP_HERO_1"), null, () =>
                    {
                        // Move above the tutorial layer temporarily & block input on the holder
                        var container = TutorialLayer.Instance.TargetParent;
                        // Each ChangeParent result is kept so the matching Restore can put that
                        // object back; all three are restored in the click handler.
                        var iconTransformInfo = RestoreTransformInfo.ChangeParent(rankUpView.PlusIcon, container);
                        var holyTransformInfo = RestoreTransformInfo.ChangeParent(rankUpView.HolyHolder, container);
                        // The added CanvasGroup turns off interaction and raycasts for the holder
                        // and its children; destroying it later removes both settings.
                        var canvasGroup = rankUpView.HolyHolder.AddComponent<CanvasGroup>();
                        canvasGroup.interactable = false;
                        canvasGroup.blocksRaycasts = false;

                        // Move the arrow above the tutorial layer temporarily & show it
                        var arrowTransformInfo = RestoreTransformInfo.ChangeParent(rankUpView.MaterialArrow, container);
                        rankUpView.MaterialArrow.SetActive(true);
                        TutorialLayer.Instance.ShowText(Localize.Get("TUTORIAL_RANK_UP_MATERIAL"), true, -150);

                        // Undoes every change made above before moving on to the start-button
                        // pointer; until the event arrives the reparented objects stay under the
                        // tutorial container.
                        OnEvent("OnClickTutorialLayer", () =>
                        {
                            UnityEngine.Object.Destroy(canvasGroup);
                            iconTransformInfo.Restore();
                            holyTransformInfo.Restore();
                            arrowTransformInfo.Restore();
                            rankUpView.MaterialArrow.SetActive(false);
                            TutorialLayer.Instance.Hide();
                            EnableScrolls(iconParent.gameObject, true);
                            ShowPointerStartButton();
                        });
                    });
                });
            }, true);
        }

        /// <summary>
        /// Points at hero icon 1, then, under the skin room trigger, at the skin panel twice (true,
        /// then false), with text at y 150 each time, before the closing story and Finish.
        /// </summary>
        private void OnClickSkinTab(HeroBoxView herobox)
        {
            var parent = herobox.goCustomHeroContainer.transform;
            ShowPointerHeroIcon(parent, 1, Localize.Get("TUTORIAL_HERO_SKIN_1"), null, () =>
            {
                LockUntilTrigger(TutorialTrigger.ShowSkinRoomScreen, () =>
                {
                    var skinRoomView = GameObject.FindObjectOfType<SkinRoomView>();
                    ShowPointerSkinIcon(skinRoomView.SkinPanel.transform, true, Localize.Get("TUTORIAL_SKIN_ICON_1"), (pointer) =>
                    {
                        pointer.SetTextPosition(150);
                    }, () =>
                    {
                        ShowPointerSkinIcon(skinRoomView.SkinPanel.transform, false, Localize.Get("TUTORIAL_SKIN_ICON_2"), (pointer) =>
                        {
                            pointer.SetTextPosition(150);
                        }, () =>
                        {
                            ShowStory("EndRankUpStory", () =>
                            {
                                Finish(() =>
                                {
                                    // Back to skin box if from dressing room
                                    if (this.IsFromDressingRoom)
                                    {
                                        // The history clear sits in AfterShow, so it runs once the
                                        // skin box screen has shown rather than when the command
                                        // is published.
                                        uFrame.Kernel.uFrameKernel.Instance.Publish(new OpenScreenCommand
                                        {
                                            ContentType = typeof(SkinBoxViewModel),
                                            AfterShow = (v) =>
                                            {
                                                uFrame.Kernel.uFrameKernel.Instance.Publish(new ClearAllScreenHistoryCommand());
                                            }
                                        });
                                    }
                                });
                            });
                        });
                    });
                }, true);
            });
        }

        /// <summary>
        /// Points at the start, accept and dressing-room buttons in turn, each gated by its own
        /// trigger; the last hands off to OnShowSkinBoxScreen.
        /// </summary>
        private void ShowPointerStartButton()
        {
            ShowPointerTarget("RankUpStartButton", Localize.Get("TUTORIAL_RANK_UP_START_BUTTON"), null, () =>
            {
                LockUntilTrigger(TutorialTrigger.ShowRankUpConfirm, () =>
                {
                    ShowPointerTarget("RankUpAcceptButton", Localize.Get("TUTORIAL_RANK_UP_ACCEPT_BUTTON"), (pointer) =>
                    {
                        pointer.SetTextPosition(200);
                    }, () =>
                    {
                        LockUntilTrigger(TutorialTrigger.ShowNewHeroSuccess, () =>
                        {
                            ShowPointerTarget("ToDressingRoomButton", Localize.Get("TUTORIAL_TO_DRESSING_ROOM_BUTTON"), (pointer) =>
                            {
                                pointer.SetTextPosition(120);
                            }, OnShowSkinBoxScreen);
                        }, true);
                    });
                }, true);
            });
        }

        /// <summary>
        /// As in the opening step, nothing continues when the skin box's HeroBoxView is not a
        /// HeroBoxView.
        /// </summary>
        private void OnShowSkinBoxScreen()
        {
            LockUntilTrigger(TutorialTrigger.ShowSkinBoxScreen, () =>
            {
                var skinBoxView = GameObject.FindObjectOfType<SkinBoxView>();
                var herobox = skinBoxView.HeroBoxView as HeroBoxView;
                if (herobox == null)
                {
                    return;
                }
                // Targets the normal-skin toggle with the event name ClickSkinTab; the
                // continuation starts the skin-tab sequence with the hero box found here.
                ShowPointer(skinBoxView.toggleSkinNormal.gameObject, null, Localize.Get("TUTORIAL_RANK_UP_CLICK_TAB"), "ClickSkinTab", (pointer) =>
                {
                    pointer.SetTextPosition(50);
                }, () =>
                {
                    OnClickSkinTab(herobox);
                });
            }, true);
        }
    }
}
