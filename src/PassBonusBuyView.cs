/*
 * Runs the three-tab pass bonus purchase popup. On show, unless it is returning from the
 * information page, it lets a tab open only when the service has a valid bonus for it, fills in
 * tab names and switches to the bought tab or the first valid one. Each switch sets _passBonus and
 * refreshes that tab's price, buy button, reward list and background. Buying closes this popup,
 * runs the store purchase under a waiting popup and confirms it with the service. It then opens
 * the success popup, whose closing opens the reward popup. Tab backgrounds are released on hide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TabManagerNamespace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UnityEngine.Serialization;

public class PassBonusBuyView : PassBonusBuyViewBase {
    /// <summary>
    /// Each index is cast to PassBonusTab and also used as a position in TabInfos, so TabInfos must
    /// be ordered to match.
    /// </summary>
    public const int Tab0 = 0;
    public const int Tab1 = 1;
    public const int Tab2 = 2;

    [Serializable]
    public class TabInfo {
        public TextMeshProUGUI Name;
        public Image Background;
        public TextMeshProUGUI Price;
        public AnimButton BuyButton;
        public LoopVerticalScrollRect ScrollRect;

        /// <summary>
        /// Sprite id and reference id loaded into Background; zero means nothing is loaded, and
        /// UpdateTab checks this before loading.
        /// </summary>
        public long BgId;
        public long BgRefId;
    }

    public TabManager Tab;
    public List<TabInfo> TabInfos;

    private MasterPassBonus _passBonus;
    /// <summary>
    /// Blocks repeat calls to BuyPassBonus; cleared on each fresh AfterShow and on a purchase
    /// error.
    /// </summary>
    private bool _isBuying;
    /// <summary>
    /// Set when the information page opens, so the next AfterShow returns early and keeps the
    /// current tab and state.
    /// </summary>
    private bool _isBack;

    public override void VisibleChanged(bool arg1) {
        base.VisibleChanged(arg1);

        SetActive(gameObject, arg1);
        if (arg1) {
            PassBonusBuy.IsHitBuy = false;
            // Backgrounds stay hidden until LoadSprite's callback enables them with a loaded
            // sprite.
            TabInfos.ForEach(x => {
                x.Background.enabled = false;
            });
        }
        else {
            UnloadBackgrounds();
        }
    }

    public override void AfterShow() {
        base.AfterShow();

        if (_isBack) {
            _isBack = false;
            return;
        }
        
        _isBuying = false;
        Tab.SetCondition(Tab0.ToString(), ok => CheckTabCondition(Tab0, ok));
        Tab.SetCondition(Tab1.ToString(), ok => CheckTabCondition(Tab1, ok));
        Tab.SetCondition(Tab2.ToString(), ok => CheckTabCondition(Tab2, ok));
        Tab.SetOnSwitch(tab => {
            // The bought bonus is shown only on its own tab. Other tabs show the service's valid
            // bonus, which may be null, and then UpdateTab does nothing.
            bool isCurrentTabBought = PassBonusBuy.IsBought && tab.Index == (int) PassBonusBuy.Master.Tab;
            if (isCurrentTabBought) {
                _passBonus = PassBonusBuy.Master;
            }
            else {
                PassBonusTab passBonusTab = (PassBonusTab) tab.Index;
                _passBonus = Service<PassBonusService>.Instance.GetValidPassBonusByTab(passBonusTab);
            }

            UpdateTab(tab.Index, isCurrentTabBought);
        });

        // Counts TabInfos in order, so entry 2 gets the title of PassBonusTab 2; a tab with no
        // valid bonus keeps its existing name text.
        int tabIndex = 0;
        TabInfos.ForEach(x => {
            MasterPassBonus passBonus = Service<PassBonusService>.Instance.GetValidPassBonusByTab((PassBonusTab) tabIndex);
            if (passBonus != null) {
                x.Name.text = passBonus.Title;
            }
            tabIndex++;
        });

        if (PassBonusBuy.IsBought) {
            int index = (int) PassBonusBuy.Master.Tab;
            Tab.Switch(index);
        }
        else {
            int index = Service<PassBonusService>.Instance.GetFirstValidTabIndex();
            Tab.Switch(index);
        }

        // A view is logged only when a bonus is selected, because GetPackageCode reads _passBonus.
        if (_passBonus != null) {
            LogScreen();
        }
    }

    private void LogScreen() {
        new PopupViewRequest {
            PackageCodes = {
                GetPackageCode()
            }
        }.RequestWithoutRetry();
    }

    private void UnloadBackgrounds() {
        foreach (TabInfo tabInfo in TabInfos) {
            UnloadSprite(ref tabInfo.BgId, ref tabInfo.BgRefId);
        }
    }

    private void CheckTabCondition(int tabIndex, Action onOk) {
        PassBonusTab tab = (PassBonusTab) tabIndex;
        MasterPassBonus valid = Service<PassBonusService>.Instance.GetValidPassBonusByTab(tab);
        if (valid != null) {
            ActionUtil.Execute(onOk);
        }
    }

    private void UpdateTab(int index, bool isCurrentTabBought) {
        if (_passBonus == null) {
            return;
        }
        
        TabInfo tabInfo = TabInfos[index];

        tabInfo.Price.text = $"福袋を買う　{_passBonus.Price}円";

        // Once anything is bought, buying is disabled on every tab, and the bought tab hides its
        // button row as well.
        tabInfo.BuyButton.Interactable = !PassBonusBuy.IsBought;
        tabInfo.BuyButton.transform.parent.gameObject.SetActive(!isCurrentTabBought);

        var scrollRect = tabInfo.ScrollRect;
        // _passBonus is read when the delayed call runs, while isCurrentTabBought is captured now;
        // a switch in between shows the newer bonus's rewards.
        Runner.DelayOneFrame(() => {
            scrollRect.RefreshList(Service<PassBonusService>.Instance.GetListRewardData(_passBonus, isCurrentTabBought));
        });

        // A tab loads its background only while its BgId is zero, so later switches keep the first
        // sprite until UnloadBackgrounds clears it on hide.
        long bgId = PassBonusBuy.IsBought ? _passBonus.BoughtBackground : _passBonus.PopupStartImageId;
        if (tabInfo.BgId == 0 && bgId > 0) {
            tabInfo.BgId = bgId;
            tabInfo.BgRefId = LoadSprite(tabInfo.Background, bgId);
        }
    }

    private void UnloadSprite(ref long id, ref long refId) {
        // Releases only when both ids are positive, then zeroes them so the tab loads again the
        // next time it is shown.
        if (id > 0 && refId > 0) {
            AssetManager.Instance.UnloadSprite(id, refId);
            id = 0;
            refId = 0;
        }
    }

    private long LoadSprite(Image image, long id) {
        if (image == null || id == 0) {
            return 0;
        }

        // The image stays disabled until the sprite arrives; after a failed load it stays disabled
        // and transparent.
        image.enabled = false;
        long refId = AssetManager.Instance.LoadSpriteWithReference(id, sprite => {
            if (sprite != null) {
                SetImage(image, sprite);
                image.color = Color.white;
                image.enabled = true;
            }
            else {
                image.color = Color.clear;
            }
        });

        return refId;
    }

    private string GetPackageCode() {
        // Android uses PackageCodeAdr, and every other platform, including the editor, uses
        // PackageCodeIos.
        return Application.platform == RuntimePlatform.Android ? _passBonus.PackageCodeAdr : _passBonus.PackageCodeIos;
    }

    public void OnClickBuy() {
        // BuyPassBonus is passed to the service check as its callback; the click request is sent
        // whether or not the check passes.
        Service<PassBonusService>.Instance.CheckPassBonus(BuyPassBonus, null, null);

        PopupClickRequest req = new PopupClickRequest();
        req.PackageCode = GetPackageCode();
        req.RequestWithoutRetry();
    }

    private void BuyPassBonus(MasterPassBonus notUse) {
        if (_isBuying) {
            return;
        }

        _isBuying = true;
        PassBonusBuy.IsHitBuy = true;
        // This popup closes before the store purchase starts, and this instance's callbacks carry
        // on the flow.
        Publish(new ClosePopupCommand {
            ContentType = typeof(PassBonusBuyViewModel)
        });

        string packageCode = GetPackageCode();

        Action<string> onError = error => {
            _isBuying = false;
            Publish(new CloseWaitingPopupCommand());
            Debug.Log($"buy pass bonus failed: {error}");
            // After any failure, DailyService is asked to check for a pending pass bonus purchase.
            Service<DailyService>.Instance.CheckPendingPassBonusBuy();
        };

        Publish(new OpenWaitingPopupCommand());
        IAPManager.Instance.PurchaseProduct(packageCode, data => {
            // A receipt for a different package code is handled like an error: the waiting popup
            // closes and the pending check runs.
            if (packageCode.Equals(data.Receipt.packageCode)) {
                Publish(new CloseWaitingPopupCommand());
                CompleteBuy(data.Receipt, data.UserIapId);
            }
            else {
                onError.Invoke("購入処理が失敗しました。");
            }
        }, error => {
            onError.Invoke(error.Message);
            RequestHelper.ShowMessage("購入処理が失敗しました。", null);
        });
    }

    private void CompleteBuy(UserReceipt userReceipt, long userBuyId) {
        Debug.Log("CompleteBuyRuby (pass bonus)");
        // Confirms the purchase with the IAP record id and the selected bonus id; OnBuyCompleted
        // continues the flow.
        Service<PassBonusService>.Instance.CompleteBuyPassBonus(userBuyId, _passBonus.Id, OnBuyCompleted, code => { });
    }

    private void ShowBuyResult() {
        Publish(new OpenPopupCommand() {
            ContentType = typeof(PassBonusBuySuccessViewModel),
            BeforeShow = vm => {
                PassBonusBuySuccessViewModel successViewModel = (PassBonusBuySuccessViewModel) vm;
                // The success popup gets the bonus before it shows, so its AfterShow can load
                // BackgroundBuySuccess.
                successViewModel.PassBonus = _passBonus;
            },
            AfterClose = vm => {
                // This waiting popup is closed by ShowFirstReward once the reward popup has shown.
                Publish(new OpenWaitingPopupCommand());
                ShowFirstReward();
            }
        });
    }

    private void ShowFirstReward() {
        uFrameKernel.Instance.Publish(new OpenPopupCommand() {
            ContentType = typeof(PassBonusRewardViewModel),
            AfterShow = vm => {
                Publish(new CloseWaitingPopupCommand());
            }
        });
    }
    
    public void GotoInfomation() {
        // When no page matches PageId, nothing opens and _isBack stays false.
        MasterPage page = Service<NewsService>.Instance.GetPageById(_passBonus.PageId);
        if (page != null) {
            uFrameKernel.Instance.Publish(new OpenPopupCommand() {
                ContentType = typeof(WebViewPopupViewModel),
                AfterShow = vm => {
                    WebViewPopupViewModel viewModel = vm as WebViewPopupViewModel;
                    if (viewModel != null) {
                        viewModel.Page = page;
                    }
                }
            });

            // Makes the next AfterShow return early, so the tabs keep their state when the web
            // page closes.
            _isBack = true;
        }
    }

    public void CloseThisView() {
        Publish(new ClosePopupCommand {
            ContentType = typeof(PassBonusBuyViewModel)
        });
    }

    private void OnBuyCompleted() {
        // The result popup is requested before the close command for this popup is published.
        ShowBuyResult();
        Publish(new ClosePopupCommand {
            ContentType = typeof(PassBonusBuyViewModel)
        });
    }
}
