/*
 * Leads the player through a first gacha draw and on to the edit-deck tutorial. When the tutorial
 * service reports that feature guides are skipped, a confirm popup first lets the player either
 * run the guide or skip it and finish at once. The guide points at the gacha button, relabels the
 * tutorial pack's price as free, forces one click on that pack and walks through the confirm
 * popup. Once the draw succeeds, the gacha tutorial is marked finished and the door and result
 * animations are waited on. After the back button, the edit-deck tutorial is checked either right
 * away or once the home page appears.
 */
namespace Tutorial
{
    using System.Linq;
    using UnityEngine;

    public class GachaTutorial : TutorialAction
    {
        public override void Execute()
        {
            if (Service<TutorialService>.Instance.SkipGuideFeature)
            {
                // The yes path runs the private ShowStory overload, which takes no arguments. The
                // no path lets TutorialService skip the feature guides and then calls Finish.
                this.Confirm("Show Guide For Feature?\n(This popup show only if skip tutorial)", this.ShowStory, () =>
                {
                    Service<TutorialService>.Instance.SkipGuideForFeatures(this.Finish);
                });
            }
            else
            {
                this.ShowStory();
            }
        }

        private void ShowStory()
        {
            this.ShowStory("BeginGachaTutorialStory", () =>
            {
                this.ShowPointerTarget("GachaButton", Localize.Get("TUTORIAL_GACHA_BUTTON"), pointer => pointer.LocalTranslate(-40f, -50f, 0f).SetTextPosition(-100f).SetLocalScale(1f, 1f, 1f).SetLocalRotate(10f), () =>
                {
                    this.LockUntilTrigger(TutorialTrigger.ShowGachaScreen, () =>
                    {
                        // Uses only a pack that TutorialService reports as the tutorial package;
                        // if none is on screen, the chain stops after the trigger without any
                        // further step.
                        var gachaButton = UnityEngine.Object.FindObjectsOfType<GachaPackButtonView>().FirstOrDefault(x => Service<TutorialService>.Instance.IsGachaTutorialPackage(x));
                        if (gachaButton != null)
                        {
                            // The price label on the button itself is overwritten with the
                            // localized free text before the screen story is shown.
                            gachaButton.LbPrice.text = Localize.Get("Gacha_Free");
                            this.ShowStory("GachaScreenStory", () =>
                            {
                                var animButton = gachaButton.GetComponent<AnimButton>();
                                if (animButton != null)
                                {
                                    animButton.ForceClickOneTime();
                                }

                                this.ShowPointer(gachaButton.gameObject, Localize.Get("TUTORIAL_FREE_GACHA_BUTTON"), "OnSelectGachaPack", pointer => pointer.PointLeft().LocalTranslate(-55f, 70f, 0f).SetTextPosition(50f), this.OnShowGachaConfirm);
                            });
                        }
                    }, true);
                });
            });
        }

        /// <summary>
        /// Adds a Canvas with overrideSorting set, so the object draws on the Overlay sorting layer
        /// at order 105 whatever its parent canvas's order is.
        /// </summary>
        private Canvas AddCanvas(GameObject obj)
        {
            var canvas = obj.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingLayerName = "Overlay";
            canvas.sortingOrder = 105;
            return canvas;
        }

        /// <summary>
        /// Adds a LayerSetter that carries the given layer name and order, and returns it for
        /// further setup.
        /// </summary>
        private LayerSetter SetLayer(GameObject obj, string layerName, int layerOrder)
        {
            var layer = obj.AddComponent<LayerSetter>();
            layer.LayerName = layerName;
            layer.LayerOrder = layerOrder;
            return layer;
        }

        private void OnShowGachaConfirm()
        {
            this.LockUntilTrigger(TutorialTrigger.ShowGachaConfirm, () =>
            {
                this.ShowPointerTarget("GachaYesButton", Localize.Get("TUTORIAL_GACHA_YES_BUTTON"), pointer => pointer.PointLeft().SetTextPosition(170f), () =>
                {
                    this.LockUntilTrigger(TutorialTrigger.PlayGachaSuccess, () =>
                    {
                        // The finish is recorded as soon as the draw succeeds, before the
                        // animations, and OnPlayGachaSuccess runs as its callback.
                        Service<TutorialService>.Instance.SetFinish(TutorialDefine.Gacha, this.OnPlayGachaSuccess);
                    }, true);
                });
            }, true);
        }

        private void OnPlayGachaSuccess()
        {
            // The open-door text is shown at 50 and stays until GachaMoveDoor fires; only then is
            // it hidden and ShowGachaResult waited on.
            this.ShowText(Localize.Get("TUTORIAL_GACHA_OPEN_DOOR"), 50f);
            this.WaitTrigger(TutorialTrigger.GachaMoveDoor, () =>
            {
                this.HideText();
                this.WaitTrigger(TutorialTrigger.ShowGachaResult, () =>
                {
                    // A two-second lock follows the result trigger before the result button is
                    // pointed at.
                    this.LockUntilTime(2f, () =>
                    {
                        this.ShowPointerTarget("GachaResultButton", Localize.Get("TUTORIAL_GACHA_RESULT_BUTTON"), pointer => pointer.SetTextPosition(230f).LocalTranslate(0f, 10f, 0f), () =>
                        {
                            this.ShowPointerBackButton(Localize.Get("TUTORIAL_GACHA_BACK_BUTTON"), () =>
                            {
                                this.Finish(() =>
                                {
                                    // Same hand-off as at the end of the edit-deck tutorial. At
                                    // home it goes straight to EditDeck; otherwise it flags
                                    // waiting and disables every button, then undoes both once
                                    // ShowHomePage fires.
                                    if (Service<HomeService>.Instance.AtHome)
                                    {
                                        Service<TutorialService>.Instance.CheckTutorial(TutorialDefine.EditDeck);
                                    }
                                    else
                                    {
                                        Service<TutorialService>.Instance.SetIsWaitingTutorial(true);
                                        ButtonCommon.SetDisableAllButton();
                                        this.LockUntilTrigger(TutorialTrigger.ShowHomePage, () =>
                                        {
                                            Service<TutorialService>.Instance.SetIsWaitingTutorial(false);
                                            ButtonCommon.ResetDisableAllButton();
                                            Service<TutorialService>.Instance.CheckTutorial(TutorialDefine.EditDeck);
                                        }, true);
                                    }
                                });
                            });
                        });
                    });
                });
            });
        }
    }
}
