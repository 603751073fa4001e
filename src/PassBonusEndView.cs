/*
 * Runs the pass bonus end popup. It shows or hides its GameObject with visibility and loads the
 * main image whenever the Image property changes. It closes itself by view name. It opens the
 * bonus's information page in a web view popup, or shows a retry popup with an error text when the
 * view model has no bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

public class PassBonusEndView : PassBonusEndViewBase {
    public Image ImgMain;

    public override void VisibleChanged(bool arg1) {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
    }

    public override void ImageChanged(long arg1) {
        base.ImageChanged(arg1);

        // Zero means no image, so ImgMain keeps whatever sprite it already has.
        if (arg1 == 0) {
            return;
        }

        AssetLoaderManager.Instance.LoadSprite(arg1, spr => {
            SetImage(ImgMain, spr);
        }, false);
    }

    public void CloseThisView() {
        Publish(new ClosePopupCommand {
            ContentViewName = gameObject.name.Replace("(Clone)", string.Empty)
        });
    }

    public void GotoInfomation() {
        MasterPassBonus passBonus = PassBonusEnd.PassBonus;
        if (passBonus != null) {
            MasterPage page = Service<NewsService>.Instance.GetPageById(passBonus.PageId);
            // When no page matches PageId, nothing opens and no error is shown.
            if (page != null) {
                uFrameKernel.Instance.Publish(new OpenPopupCommand() {
                    ContentType = typeof(WebViewPopupViewModel),
                    AfterShow = vm => {
                        WebViewPopupViewModel viewModel = vm as WebViewPopupViewModel;
                        if (viewModel != null) {
                            // The page is set only after the web view popup has shown.
                            viewModel.Page = page;
                        }
                    }
                });
            }
        }
        else {
            Publish(new OpenRetryPopupCommand {
                Content = Localize.Get("ErrorNotValid")
            });
        }
    }
}
