/*
 * Runs a shop screen with tabs. When it binds, it creates one tab button for each shop tab type
 * that has master packages, and it always creates the Ruby, Other and Special tabs. It then splits
 * the tab strip's width evenly between them. Switching tabs shows the matching scroll view and
 * fills its data list. Ruby packs are bought through IAPManager and then confirmed with a
 * completion request. Shop packs pass limit, availability and cost checks and a confirm popup
 * before ShopService buys them. Other packs go by type to stamina, box-expansion or rename flows.
 * A shared counter, countBlock, pairs each ShowWaiting with a CloseWaiting to hold a
 * touch-blocking overlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding.Serialization.JsonFx;
using UnityEngine.Events;
using uFrame.MVVM;

/// <summary>
/// Fills scroll lists from ShopService data and turns user choices into popups and requests. Every
/// popup is opened by publishing a command, not by calling the popup directly.
/// </summary>
public class ShopMenuView : ShopMenuViewBase {
    public Transform TabParent;
    public GameObject PrefabTab;
    public GameObject ListEmpty;

    public GameObject PrefabRubyPack;
    public GameObject PrefabShopPack;
    public GameObject PrefabOtherPack;

    public Transform RubyParent;
    public Transform ShopParent;
    public Transform OtherParent;

    public Transform RubyScrollView;
    public Transform GoldScrollView;
    public Transform TopazScrollView;
    public Transform CRPointScrollView;
    public Transform ItemTicketScrollView;
    public Transform OtherScrollView;
    public Transform SpecialScrollView;

    /// <summary>
    /// Animator that VisibleChanged drives with the "SHOW" and "IDLE" states.
    /// </summary>
    public Animator AnimManager;

    public LoopVerticalScrollRect RubyVerticalScrollRect;
    public LoopVerticalScrollRect GoldVerticalScrollRect;
    public LoopVerticalScrollRect TopazVerticalScrollRect;
    public LoopVerticalScrollRect CRPointVerticalScrollRect;
    public LoopVerticalScrollRect ItemTicketVerticalScrollRect;
    public LoopVerticalScrollRect OtherVerticalScrollRect;
    public LoopVerticalScrollRect SpecialVerticalScrollRect;

    /// <summary>
    /// Overlay shown while at least one ShowWaiting call is still waiting for its CloseWaiting.
    /// </summary>
    public GameObject BlockTouch;

    /// <summary>
    /// Count of ShowWaiting calls not yet matched by CloseWaiting. The overlay is hidden only when
    /// this drops to zero or below, so overlapping waits (a purchase plus a resume block) keep it
    /// up until the last one ends.
    /// </summary>
    private int countBlock;

    /// <summary>
    /// The Ruby and Other lists are built once and kept for later visits. The Gold, Topaz, CRPoint,
    /// ItemTicket and Special lists are cleared and rebuilt on every visit to their tab.
    /// </summary>
    private List<RubyPackageData> RubyPackages = new List<RubyPackageData>();
    private List<ShopPackageData> GoldPackages = new List<ShopPackageData>();
    private List<ShopPackageData> TopazPackages = new List<ShopPackageData>();
    private List<ShopPackageData> CRPointPackages = new List<ShopPackageData>();
    private List<ShopPackageData> ItemTicketPackages = new List<ShopPackageData>();
    private List<ShopPackageData> SpecialPackages = new List<ShopPackageData>();
    private List<OtherShopPackageData> OtherPackages = new List<OtherShopPackageData>();

    /// <summary>
    /// Tab buttons in enum order, created once in PreBind. While it is empty, OnTabChanged returns
    /// without doing anything.
    /// </summary>
    private readonly List<ShopTabButton> _listTabs = new List<ShopTabButton>();

    /// <summary>
    /// Set to this view in PreBind. No shown code clears it.
    /// </summary>
    public static ShopMenuView Instance = null;

    /// <summary>
    /// On show, it plays "SHOW", requests the Ruby tab, starts the "HomePage" music and plays a
    /// shop system voice 0.1 seconds later. On hide, it only plays "IDLE". In both cases it reports
    /// the visibility to ShopService.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        AnimManager.Play(arg1 ? "SHOW" : "IDLE");

        if (arg1)
        {
            ExecuteChangeShopTab(ShopTabType.Ruby);

            AudioManager.Instance.PlayMusicByKey("HomePage");
            this.Delay(0.1f, () =>
            {
                AudioManager.Instance.PlayRandomSystemVoice(GameDefine.SystemVoiceShop);
            });
        }

        ShopService.Instance.SetIsShowingShop(arg1);
    }

    /// <summary>
    /// Marks SHOP as the current feature for MaintenanceService and clears IAPManager's purchasing
    /// flag each time the view is shown.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        MaintenanceService.Instance.SetCurrentFeature(FeatureDefine.SHOP);
        IAPManager.Instance.ResetIsPurchasing();
    }

    /// <summary>
    /// Registers the static Instance and starts a guild fetch if one is needed. The tab buttons are
    /// created only on the first bind, so binding again does not duplicate them.
    /// </summary>
    protected override void PreBind()
    {
        base.PreBind();
        Instance = this;
        FetchGuildInfo();

        if (_listTabs.Count == 0)
        {
            var countTab = 0;
            // Enum.GetValues yields the tab types in declared order. That fixes the button order
            // and decides which tab OnTabChanged falls back to.
            foreach (ShopTabType tab in Enum.GetValues(typeof(ShopTabType)))
            {
                // Counts the MasterShopPackage records whose Tab equals this tab type. A tab type
                // with zero records gets no button unless it is Ruby, Other or Special.
                var count = DataService<long, MasterData>.Instance.GetAll<MasterShopPackage>().Count(x => x.Tab == tab);
                if (count > 0 || tab == ShopTabType.Ruby || tab == ShopTabType.Other || tab == ShopTabType.Special)
                {
                    countTab += 1;
                    var go = Instantiate(PrefabTab);
                    go.transform.SetParent(TabParent);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    var btn = go.GetComponent<ShopTabButton>();
                    btn.Tab = tab;
                    // The lambda captures this button's own btn, so each click passes the tab that
                    // belongs to that button.
                    btn.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        OnTabChanged(btn.Tab);
                    });
                    _listTabs.Add(btn);
                }
            }

            // Ruby, Other and Special always get a button, so countTab is at least 3 and the
            // division is safe. Example: a 900-wide RubyScrollView with 5 tabs gives cells 180
            // wide, and the cell height is unchanged.
            var rect = RubyScrollView.GetComponent<RectTransform>().rect;
            var widthGrid = rect.width / countTab;
            var component = TabParent.GetComponent<GridLayoutGroup>();
            component.cellSize = new Vector2(widthGrid, component.cellSize.y);
        }
    }

    /// <summary>
    /// A ChangeShopTabCommand, including the one VisibleChanged issues, ends up here and is sent on
    /// to OnTabChanged with its tab argument.
    /// </summary>
    public override void ChangeShopTabExecuted(ChangeShopTabCommand command)
    {
        base.ChangeShopTabExecuted(command);
        OnTabChanged(command.Argument);
    }

    /// <summary>
    /// Highlights the selected tab and shows only its scroll view. Only that tab's list is loaded.
    /// </summary>
    public void OnTabChanged(ShopTabType arg1)
    {
        if (_listTabs.Count == 0)
        {
            return;
        }

        var selectTab = arg1;
        // If the requested tab has no button (for example Gold when no Gold packages exist), it
        // falls back to the first button. The rest of the method then works on that button's tab.
        var activeTab = _listTabs.FirstOrDefault(x => x.Tab == selectTab);
        if (activeTab == null)
        {
            activeTab = _listTabs[0];
            selectTab = activeTab.Tab;
        }
        for (var index = 0; index < _listTabs.Count; index++)
        {
            var itemTab = _listTabs[index];
            itemTab.Active(itemTab == activeTab);
        }

        // Each pair of steps switches a scroll view on or off by tab, then loads only the selected
        // one. The load methods all read the view's ShopMenu view model.
        SetActive(RubyScrollView, selectTab == ShopTabType.Ruby);
        if (selectTab == ShopTabType.Ruby)
        {
            LoadRubyPackage(ShopMenu);
        }

        SetActive(OtherScrollView, selectTab == ShopTabType.Other);
        if (selectTab == ShopTabType.Other)
        {
            LoadOtherPackage(ShopMenu);
        }

        SetActive(GoldScrollView, selectTab == ShopTabType.Gold);
        if (selectTab == ShopTabType.Gold)
        {
            LoadGoldPackage(ShopMenu);
        }

        SetActive(TopazScrollView, selectTab == ShopTabType.Topaz);
        if (selectTab == ShopTabType.Topaz)
        {
            LoadTopazPackage(ShopMenu);
        }

        SetActive(CRPointScrollView, selectTab == ShopTabType.CastleRushPoint);
        if (selectTab == ShopTabType.CastleRushPoint)
        {
            LoadCRPointPackage(ShopMenu);
        }

        SetActive(ItemTicketScrollView, selectTab == ShopTabType.ItemTicket);
        if (selectTab == ShopTabType.ItemTicket)
        {
            LoadItemTicketPackage(ShopMenu);
        }

        SetActive(SpecialScrollView, selectTab == ShopTabType.Special);
        if (selectTab == ShopTabType.Special)
        {
            LoadSpecialPackage(ShopMenu);
        }

    }


    /// <summary>
    /// Asks the framework to close the topmost layer, which is expected to be this shop.
    /// </summary>
    public void OnCloseThis()
    {
        Publish(new CloseTopLayerCommand());
    }

    /// <summary>
    /// In detail mode, opens the pack's info page instead of buying. A purchase starts only when
    /// IAPManager reports that pending purchases have been processed; otherwise a localized message
    /// is shown.
    /// </summary>
    private void StartBuyRubyPackage(MasterRubyPackage masterRubyPackage, RubyPackageView pack)
    {
        if (pack != null && pack.IsDetail)
        {
            ShowPageDetail(masterRubyPackage.PageId);
            return;
        }
        
        if (IAPManager.Instance.IsProcessPendingSuccess)
        {
            // Raises the blocking overlay before the store purchase. Every callback path below
            // lowers it exactly once: directly, or through FinishBuyRuby's success and failure
            // callbacks.
            ShowWaiting();
            IAPManager.Instance.PurchaseProduct(masterRubyPackage.PackageCode, (PurchaseSuccess data) =>
            {
                // The receipt's package code must equal the chosen pack's code. On a mismatch the
                // overlay is closed and nothing is completed.
                if (masterRubyPackage.PackageCode.Equals(data.Receipt.packageCode))
                {
                    Debug.Log("ShopMenu (success): " + data.UserIapId);
                    FinishBuyRuby(masterRubyPackage, data.UserIapId);
                }
                else
                {
                    Debug.Log("ShopMenu (failed), packageCode not same");
                    CloseWaiting();
                }
            }, (PurchaseError error) =>
            {
                Debug.Log("ShopMenu (failed): " + error.Message);
                CloseWaiting();
                RequestHelper.ShowMessage("購入処理が失敗しました。");
            });
        }
        else
        {
            RequestHelper.ShowMessage(Localize.Get("PROCESSING_PENDING_PURCHASE"));
        }
    }
    
    /// <summary>
    /// Sends the store's user IAP id together with the master Ruby package id to finish the
    /// purchase on the server. The result popup is shown before the overlay is closed.
    /// </summary>
    private void FinishBuyRuby(MasterRubyPackage arg, long userBuyRubyId)
    {
        var request = new CompleteBuyRubyRequest();
        request.userBuyRubyId = userBuyRubyId;
        request.masterRubyPackageId = arg.Id;
        Debug.Log("OnBuyRubySuccess: " + JsonWriter.Serialize(request));
        request.Request(() =>
        {
            Debug.Log("CompleteBuyRubyRequest: success!");
            ShowRubyResult(arg);
            CloseWaiting();
        }, statusCode =>
        {
            Debug.Log("CompleteBuyRubyRequest(failed): " + statusCode);
            CloseWaiting();
        });
    }
    
    /// <summary>
    /// Plays the ruby sound, puts the pack's Ruby amount into the localized "BuyRubyResult" text,
    /// and logs a completion screen to Google Analytics.
    /// </summary>
    private void ShowRubyResult(MasterRubyPackage arg)
    {
        AudioManager.Instance.PlaySoundEffectByKey("Ruby_se");
        var value = arg.Ruby;
        Publish(new OpenRetryPopupCommand
        {
            Content = string.Format(Localize.Get("BuyRubyResult"), value)
        });

        GoogleAnalyticHelper.Instance.LogScreen("Complete_Buy_Ruby");
    }

    /// <summary>
    /// Builds the Ruby list only on the first visit and reuses it after that. Packs are ordered by
    /// Priority, then by Price. Example: priorities 1, 1, 2 with prices 500, 120, 50 give the order
    /// 120, 500, 50.
    /// </summary>
    private void LoadRubyPackage(ShopMenuViewModel viewModel)
    {
        if (RubyPackages.Count == 0)
        {
            var packs = ShopService.Instance.GetAllRubyPackages();
            packs.Sort((MasterRubyPackage p1, MasterRubyPackage p2) =>
            {
                int result = p1.Priority - p2.Priority;
                if (result == 0)
                {
                    result = p1.Price - p2.Price;
                }
                return result;
            });
            // Keeps only the packs whose DeviceType matches the current device. Where keeps the
            // sorted order.
            IEnumerable<MasterRubyPackage> masterRubyPackage = packs.Where(x => x.DeviceType == VersionControl.GetDeviceType());
            foreach (var master in masterRubyPackage)
            {
                var data = new RubyPackageData();
                data.Pack = master;
                data.OnChooseThisPack = (RubyPackageView v) =>
                {
                    StartBuyRubyPackage(v.Pack, v);
                };
                RubyPackages.Add(data);
            }
            // The list goes to the scroll rect one frame later. The ListEmpty check below runs at
            // once on the already filled RubyPackages.
            this.DelayOneFrame(() =>
            {
                RubyVerticalScrollRect.SetList(RubyPackages);
            });
        }
        // ListEmpty is one object shared by all tabs. Each load method sets it for its own list,
        // so it shows the state of the last load that ran.
        SetActive(ListEmpty, RubyPackages.Count == 0);

    }


    /// <summary>
    /// Rebuilds the Gold list on every visit. All shop packages are sorted by Priority ascending
    /// and turned into user packs through GetOrCreateUserByMaster. Packs that are not valid are
    /// skipped, and only those whose master tab is Gold are kept.
    /// </summary>
    private void LoadGoldPackage(ShopMenuViewModel viewModel)
    {
        GoldPackages.Clear();
        var packs = ShopService.Instance.GetAllShopPackages();
        packs.Sort((MasterShopPackage p1, MasterShopPackage p2) =>
        {
            return p1.Priority - p2.Priority;
        });
        // pos counts the Gold entries kept so far and is the index of the next slot in
        // GoldPackages.
        int pos = 0;
        foreach (var master in packs)
        {
            var pack = ShopService.Instance.GetOrCreateUserByMaster(master);
            if (!pack.IsValid)
            {
                continue;
            }

            if (pack.Master.Tab == ShopTabType.Gold)
            {
                ShopPackageData data = new ShopPackageData();
                if (GoldPackages.Count > pos)
                {
                    data = GoldPackages[pos];
                }
                else
                {
                    GoldPackages.Add(data);
                }
                data.Pack = pack;
                // The handler captures the view model passed in, which OnChooseShopPackage later
                // hands to RunBuyShopPackage.
                data.OnChooseThisPack = (ShopPackageView v) =>
                {
                    OnChooseShopPackage(viewModel, v);
                };
                data.Active = true;
                pos += 1;
            }
        }
        // The list and the empty marker are applied one frame later, so ListEmpty reflects the
        // rebuilt Gold list.
        this.DelayOneFrame(() =>
        {
            GoldVerticalScrollRect.SetList(GoldPackages);
            SetActive(ListEmpty, GoldPackages.Count == 0);
        });
    }

    /// <summary>
    /// Same build as LoadGoldPackage, but it keeps only valid packs whose master tab is Topaz.
    /// </summary>
    private void LoadTopazPackage(ShopMenuViewModel viewModel)
    {
        TopazPackages.Clear();
        var packs = ShopService.Instance.GetAllShopPackages();
        packs.Sort((MasterShopPackage p1, MasterShopPackage p2) =>
        {
            return p1.Priority - p2.Priority;
        });
        var pos = 0;
        foreach (var master in packs)
        {
            var pack = ShopService.Instance.GetOrCreateUserByMaster(master);

            if (!pack.IsValid)
            {
                continue;
            }

            if (pack.Master.Tab == ShopTabType.Topaz)
            {
                var data = new ShopPackageData();
                if (TopazPackages.Count > pos)
                {
                    data = TopazPackages[pos];
                }
                else
                {
                    TopazPackages.Add(data);
                }
                data.Pack = pack;
                data.OnChooseThisPack = (ShopPackageView v) =>
                {
                    OnChooseShopPackage(viewModel, v);
                };
                data.Active = true;
                pos += 1;
            }
        }
        this.DelayOneFrame(() =>
        {
            TopazVerticalScrollRect.SetList(TopazPackages);
            SetActive(ListEmpty, TopazPackages.Count == 0);
        });
    }

    /// <summary>
    /// Same build as LoadGoldPackage, but it keeps only valid packs on the CastleRushPoint tab.
    /// </summary>
    private void LoadCRPointPackage(ShopMenuViewModel viewModel)
    {
        CRPointPackages.Clear();
        var packs = ShopService.Instance.GetAllShopPackages();
        packs.Sort((MasterShopPackage p1, MasterShopPackage p2) =>
        {
            return p1.Priority - p2.Priority;
        });
        int pos = 0;
        foreach (var master in packs)
        {
            var pack = ShopService.Instance.GetOrCreateUserByMaster(master);


            if (!pack.IsValid)
            {
                continue;
            }

            if (pack.Master.Tab == ShopTabType.CastleRushPoint)
            {
                var data = new ShopPackageData();
                if (CRPointPackages.Count > pos)
                {
                    data = CRPointPackages[pos];
                }
                else
                {
                    CRPointPackages.Add(data);
                }
                data.Pack = pack;
                data.OnChooseThisPack = (ShopPackageView v) =>
                {
                    OnChooseShopPackage(viewModel, v);
                };
                data.Active = true;
                pos += 1;
            }
        }
        this.DelayOneFrame(() =>
        {
            CRPointVerticalScrollRect.SetList(CRPointPackages);
            SetActive(ListEmpty, CRPointPackages.Count == 0);
        });
    }

    /// <summary>
    /// Same build as LoadGoldPackage, but it keeps only valid packs on the ItemTicket tab.
    /// </summary>
    private void LoadItemTicketPackage(ShopMenuViewModel viewModel)
    {
        ItemTicketPackages.Clear();
        var packs = ShopService.Instance.GetAllShopPackages();
        packs.Sort((MasterShopPackage p1, MasterShopPackage p2) =>
        {
            return p1.Priority - p2.Priority;
        });
        var pos = 0;
        foreach (var master in packs)
        {
            var pack = ShopService.Instance.GetOrCreateUserByMaster(master);
            if (!pack.IsValid)
            {
                continue;
            }

            if (pack.Master.Tab == ShopTabType.ItemTicket)
            {
                var data = new ShopPackageData();
                if (ItemTicketPackages.Count > pos)
                {
                    data = ItemTicketPackages[pos];
                }
                else
                {
                    ItemTicketPackages.Add(data);
                }
                data.Pack = pack;
                data.OnChooseThisPack = (ShopPackageView v) =>
                {
                    OnChooseShopPackage(viewModel, v);
                };
                data.Active = true;
                pos += 1;
            }
        }
        this.DelayOneFrame(() =>
        {
            ItemTicketVerticalScrollRect.SetList(ItemTicketPackages);
            SetActive(ListEmpty, ItemTicketPackages.Count == 0);
        });
    }

    /// <summary>
    /// Same build as LoadGoldPackage for the Special tab. The Special tab button exists even when
    /// no Special packs exist, and then ListEmpty is shown.
    /// </summary>
    private void LoadSpecialPackage(ShopMenuViewModel viewModel)
    {
        SpecialPackages.Clear();
        var packs = ShopService.Instance.GetAllShopPackages();
        packs.Sort((MasterShopPackage p1, MasterShopPackage p2) =>
        {
            return p1.Priority - p2.Priority;
        });
        int pos = 0;
        foreach (var master in packs)
        {
            var pack = ShopService.Instance.GetOrCreateUserByMaster(master);
            if (!pack.IsValid)
            {
                continue;
            }

            if (pack.Master.Tab == ShopTabType.Special)
            {
                var data = new ShopPackageData();
                if (SpecialPackages.Count > pos)
                {
                    data = SpecialPackages[pos];
                }
                else
                {
                    SpecialPackages.Add(data);
                }
                data.Pack = pack;
                data.OnChooseThisPack = (ShopPackageView v) =>
                {
                    OnChooseShopPackage(viewModel, v);
                };
                data.Active = true;
                pos += 1;
            }
        }
        this.DelayOneFrame(() =>
        {
            SpecialVerticalScrollRect.SetList(SpecialPackages);
            SetActive(ListEmpty, SpecialPackages.Count == 0);
        });
    }

    /// <summary>
    /// Builds the Other list once, in the order ShopService returns it, with no sorting or device
    /// filtering. Each entry sends its clicks to OnChooseOtherPackage.
    /// </summary>
    private void LoadOtherPackage(ShopMenuViewModel viewModel)
    {
        if (OtherPackages.Count == 0)
        {
            var packs = ShopService.Instance.GetAllOtherPackage();
            foreach (var master in packs)
            {
                var data = new OtherShopPackageData();
                data.Pack = master;
                data.OnChooseThisPack = (OtherShopPackageView v) =>
                {
                    OnChooseOtherPackage(viewModel, v);
                };
                OtherPackages.Add(data);
            }
            this.DelayOneFrame(() =>
            {
                OtherVerticalScrollRect.SetList(OtherPackages);
            });
        }

        SetActive(ListEmpty, OtherPackages.Count == 0);
    }

    /// <summary>
    /// Checks run in this order: missing master, detail page, per-user limit, CanBuy, missing
    /// currency, and finally a confirm popup. The first check that fails shows its message and
    /// stops the purchase.
    /// </summary>
    private void OnChooseShopPackage(ShopMenuViewModel viewModel, ShopPackageView shopPackage)
    {
        var pack = shopPackage.Pack;
        var master = pack.Master;
        if (master == null)
        {
            return;
        }
        
        if (shopPackage.IsDetail)
        {
            ShowPageDetail(master.PageId);
            return;
        }
        
        // A per-user limit stops the purchase here only for packs with no daily or monthly reset.
        // Example: NumberPerUser 3, BoughtTimes 3 and no resets shows "ShopMenu_Bought_Limit".
        // With DailyReset set, the flow goes on to the CanBuy check.
        if (master.LimitPurchase && pack.BoughtTimes >= master.NumberPerUser)
        {
            if (!master.DailyReset && !master.MonthlyReset)
            {
                Publish(new OpenRetryPopupCommand()
                {
                    Content = Localize.Get("ShopMenu_Bought_Limit"),
                    Action = () =>
                    {
                    }
                });
                return;
            }
        }
        // When the pack cannot be bought, the message is the daily-limit text, else the
        // monthly-limit text, else the generic "ErrorNotValid" text.
        if (!pack.CanBuy)
        {
            string errorMsg = Localize.Get("ErrorNotValid");
            if (pack.IsLimitDaily)
            {
                errorMsg = Localize.Get("ShopLimitDaily");
            }
            else if (pack.IsLimitMonthly)
            {
                errorMsg = Localize.Get("ShopLimitMonthly");
            }
            Publish(new OpenRetryPopupCommand()
            {
                Content = errorMsg,
                Action = () =>
                {
                }
            });
            return;
        }
        // If several currencies are short, only the first one in LackOfMoneys is reported.
        var moneyNeeded = pack.LackOfMoneys;
        if (moneyNeeded.Count > 0)
        {
            ShopService.Instance.ShowLackOfMoney(moneyNeeded.First());
        }
        else
        {
            string confirmMsg = Localize.Get("ShopConfirm");
            // For packs that must be paid with purchased ruby, the confirm text includes the
            // user's current BoughtRuby and FreeRuby balances.
            if (master.MustUseBoughtRuby)
            {
                var money = UserMoneyService.Instance.GetUserMoney();
                confirmMsg = string.Format(Localize.Get("ShopConfirm_BoughtRuby"), money.BoughtRuby, money.FreeRuby);
            }

            Publish(new OpenConfirmPopupCommand()
            {
                Content = confirmMsg,
                TextYes = Localize.Get("ShopMenu_Buy"),
                TextNo = Localize.Get("Confirm_Delegate_No"),
                CallbackNo = () =>
                {
                },
                CallbackYes = () =>
                {
                    // limit all
                    if (pack.Master.LimitPurchase)
                    {
                        // A positive NumberPerAll means there is a cap across all users, so the
                        // server count is fetched before buying. Example: with a cap of 100, a
                        // count of 99 buys, and a count of 100 shows the alert with 100.
                        if (pack.Master.NumberPerAll > 0)
                        {
                            var req = new GetShopBoughtTimesRequest
                                {packageId = pack.MasterId};
                            // This uses the waiting popup command, not ShowWaiting, so countBlock
                            // is not involved. The popup is closed on both success and failure of
                            // the count request.
                            Publish(new OpenWaitingPopupCommand());
                            req.Request((GetAllBoughtTimesResponse res) =>
                            {
                                Publish(new CloseWaitingPopupCommand());
                                if (res.Times < pack.Master.NumberPerAll)
                                {
                                    RunBuyShopPackage(viewModel, shopPackage);
                                }
                                else
                                {
                                    var content = string.Format(Localize.Get("ShopMenu_MaxLimitAll"), res.Times);
                                    Publish(new OpenAlertPopupCommand()
                                        {Content = content});
                                }
                            }, code => { Publish(new CloseWaitingPopupCommand()); });
                        }
                        else
                        {
                            RunBuyShopPackage(viewModel, shopPackage);
                        }
                    }
                    else
                    {
                        RunBuyShopPackage(viewModel, shopPackage);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Detail mode opens the pack's page. Otherwise the action depends on the pack's Type, and
    /// types not listed in the switch do nothing.
    /// </summary>
    private void OnChooseOtherPackage(ShopMenuViewModel viewModel, OtherShopPackageView otherPackage)
    {
        var pack = otherPackage.Pack;

        if (otherPackage.IsDetail)
        {
            ShowPageDetail(pack.PageId);
            return;
        }
        
        switch (pack.Type)
        {
            case OtherShopType.RecoverStamina:
                CheckRecoverStamina(pack);
                break;
            case OtherShopType.IncreaseEquipBox:
                RunAddEquipBox(pack);
                break;
            case OtherShopType.IncreaseHeroBox:
                RunAddHeroBox(pack, ExpandSlotType.Hero);
                break;
            case OtherShopType.IncreaseHeroMaterialBox:
                RunAddHeroBox(pack, ExpandSlotType.HeroMaterial);
                break;
            case OtherShopType.ChangeName:
                RunChangeName(pack);
                break;
            case OtherShopType.ChangeGuildName:
                RunChangeGuildName(pack);
                break;
        }
    }

    /// <summary>
    /// Opens the web view popup only when NewsService finds a page for the id. The page is set on
    /// the popup's view model after it is shown.
    /// </summary>
    private void ShowPageDetail(long pageId)
    {
        var page = NewsService.Instance.GetPageById(pageId);
        if (page != null)
        {
            Publish(new OpenPopupCommand
            {
                ContentType = typeof(WebViewPopupViewModel),
                AfterShow = vm =>
                {
                    var model = vm as WebViewPopupViewModel;
                    if (model != null)
                    {
                        model.Page = page;
                    }
                }
            });
        }
    }

    /// <summary>
    /// Stops at a popup if stamina is already at or above its maximum. It reports the pack's
    /// currency if the user has less than Price. Otherwise it asks for confirmation before the
    /// stamina purchase request.
    /// </summary>
    private void CheckRecoverStamina(MasterOtherShopPackage pack)
    {
        var userinfo = UserInfoService.Instance.UserInfo;
        if (userinfo.Stamina >= userinfo.MaxStamina)
        {
            Publish(new OpenRetryPopupCommand()
            {
                Content = string.Format(Localize.Get("ShopFullStamina")),
                Action = () =>
                {
                }
            });
        }
        else
        {
            var currencyUser = UserInfoService.Instance.GetCurrencyValue(pack.MoneyType);
            if (currencyUser < pack.Price)
            {
                ShopService.Instance.ShowLackOfMoney(pack.MoneyType);
            }
            else
            {
                Publish(new OpenConfirmPopupCommand()
                {
                    Content = Localize.Get("ShopConfirm"),
                    TextYes = Localize.Get("ShopMenu_Buy"),
                    TextNo = Localize.Get("Confirm_Delegate_No"),
                    CallbackNo = () => { },
                    CallbackYes = () => { RunRecoverStamina(pack); }
                });
            }
        }
    }


    /// <summary>
    /// ShopService performs the purchase. On success it plays a sound for Gold packs only, shows a
    /// success popup with the pack title, and assigns the pack back to the view's Pack. The failure
    /// callback does nothing here.
    /// </summary>
    private void RunBuyShopPackage(ShopMenuViewModel viewModel, ShopPackageView packViewModel)
    {
        var pack = packViewModel.Pack;

        ShopService.Instance.RunBuyShopPackage(pack, () =>
        {
            if (pack.Master.Tab == ShopTabType.Gold)
            {
                AudioManager.Instance.PlaySoundEffectByKey("Sell_se");
            }

            Publish(new OpenRetryPopupCommand
            {
                Content = FormatContentBuySuccess(pack.Master.Title)
            });
            packViewModel.Pack = pack;
        }, code => { });
    }

    /// <summary>
    /// Sends the other package id as a buy request and shows the success popup when it succeeds.
    /// Failures are not handled here.
    /// </summary>
    private void RunRecoverStamina(MasterOtherShopPackage pack)
    {
        var request = new ShopBuyOtherRequest();
        request.otherPackageId = pack.Id;

        request.Request(
            () =>
            {
                Publish(new OpenRetryPopupCommand
                {
                    Content = FormatContentBuySuccess(pack.Title)
                });
            }, code => { });
    }

    /// <summary>
    /// Uses the generic "BuySuccess" text when the title is null or empty. Otherwise it puts the
    /// title into "ShopBuySuccessFormat".
    /// </summary>
    public static string FormatContentBuySuccess(string packageTitle)
    {
        if (string.IsNullOrEmpty(packageTitle))
        {
            return Localize.Get("BuySuccess");
        }
        return string.Format(Localize.Get("ShopBuySuccessFormat"), packageTitle);
    }

    /// <summary>
    /// Opens EquipService's equipment box expansion flow.
    /// </summary>
    private void RunAddEquipBox(MasterOtherShopPackage pack)
    {
        EquipService.Instance.ShowExpandEquipBox();
    }

    /// <summary>
    /// Opens HeroService's box expansion flow for the given slot type, either Hero or HeroMaterial.
    /// </summary>
    private void RunAddHeroBox(MasterOtherShopPackage pack, ExpandSlotType expandSlotType)
    {
        HeroService.Instance.ShowExpandHeroBox(expandSlotType: expandSlotType);
    }

    /// <summary>
    /// Checks the pack's price against the user's balance in that currency. It then opens an input
    /// dialog with a single name field, set up in BeforeShow so the content is ready before the
    /// dialog appears.
    /// </summary>
    private void RunChangeName(MasterOtherShopPackage pack)
    {
        var currencyUser = UserInfoService.Instance.GetCurrencyValue(pack.MoneyType);
        if (currencyUser < pack.Price)
        {
            ShopService.Instance.ShowLackOfMoney(pack.MoneyType);
        }
        else
        {
            Publish(new OpenPopupCommand
            {
                ContentType = typeof (InputDialogViewModel),
                BeforeShow = vm =>
                {
                    var viewModel = vm as InputDialogViewModel;
                    if (viewModel != null)
                    {
                        // Clears any inputs left from earlier use of the dialog, so
                        // results.First() in the submit callback is this name field.
                        viewModel.Inputs.ClearListViewModel();

                        var input = this.CreateViewModel<InputElementViewModel>();
                        input.Name = Localize.Get("ChangeName_Name");
                        input.Value = string.Empty;
                        input.PlaceHolder = Localize.Get("PlaceHolder");
                        viewModel.Inputs.Add(input);

                        viewModel.LockUntilFinishInput = true;
                        viewModel.TextSumit = Localize.Get("ChangeName_Submit");
                        viewModel.TextCancel = Localize.Get("ChangeName_Cancel");
                        viewModel.Title = Localize.Get("ChangeName_Title");
                        viewModel.Message = Localize.Get("ChangeName_Message");
                        viewModel.CallbackCancel = null;
                        viewModel.CallbackSubmit = results =>
                        {
                            var nameNew = results.First().Value;
                            SubmitNickName(pack, nameNew);
                        };
                    }
                }
            });
        }
    }
    
    /// <summary>
    /// Only a guild master may rename the guild. Everyone else gets an explanatory popup before any
    /// currency check.
    /// </summary>
    private void RunChangeGuildName(MasterOtherShopPackage pack)
    {
        if (!GuildService.Instance.IsMaster())
        {
            Publish(new OpenRetryPopupCommand()
            {
                Title = Localize.Get("ChangeGuildName_Title"),
                Content = Localize.Get("ChangeGuildName_YouNotAMaster"),
                ButtonName = Localize.Get("Accept"),
                Action = () => { }
            });
            return;
        }
        
        var currencyUser = UserInfoService.Instance.GetCurrencyValue(pack.MoneyType);
        if (currencyUser < pack.Price)
        {
            ShopService.Instance.ShowLackOfMoney(pack.MoneyType);
        }
        else
        {
            Publish(new OpenPopupCommand
            {
                ContentType = typeof(InputDialogViewModel),
                BeforeShow = vm =>
                {
                    var viewModel = vm as InputDialogViewModel;
                    if (viewModel != null)
                    {
                        // As in RunChangeName, clearing first leaves the guild name field as the
                        // only input, which the submit callback reads.
                        viewModel.Inputs.ClearListViewModel();

                        var input = this.CreateViewModel<InputElementViewModel>();
                        input.Name = Localize.Get("ChangeGuildName_Name");
                        input.Value = string.Empty;
                        input.PlaceHolder = Localize.Get("PlaceHolder");
                        viewModel.Inputs.Add(input);

                        viewModel.LockUntilFinishInput = true;
                        viewModel.TextSumit = Localize.Get("ChangeGuildName_Submit");
                        viewModel.TextCancel = Localize.Get("ChangeGuildName_Cancel");
                        viewModel.Title = Localize.Get("ChangeGuildName_Title");
                        viewModel.Message = Localize.Get("ChangeGuildName_Message");
                        viewModel.CallbackCancel = null;
                        viewModel.CallbackSubmit = results =>
                        {
                            var nameNew = results.First().Value;
                            SubmitGuildName(pack, nameNew);
                        };
                    }
                }
            });
        }
    }

    /// <summary>
    /// Rejects an empty name and a name equal to the current nickname (string.Equals, so
    /// case-sensitive: "Abc" and "abc" differ). Otherwise it asks for confirmation with the new
    /// name in the text.
    /// </summary>
    private void SubmitNickName(MasterOtherShopPackage pack, string nameNew)
    {
        if (string.IsNullOrEmpty(nameNew))
        {
            Publish(new OpenRetryPopupCommand()
            {
                Title = Localize.Get("ChangeName_Title"),
                Content = Localize.Get("REGISTER_NICKNAME_IS_EMPTY"),
                ButtonName = Localize.Get("Accept"),
                Action = () => { }
            });
            return;
        }
        
        if (nameNew.Equals(UserInfoService.Instance.UserInfo.Nickname))
        {
            Publish(new OpenRetryPopupCommand()
            {
                Title = Localize.Get("ChangeName_Title"),
                Content = Localize.Get("ChangeName_NotChange"),
                ButtonName = Localize.Get("Accept"),
                Action = () => { }
            });
            return;
        }

        Publish(new OpenConfirmPopupCommand
        {
            Title = Localize.Get("ChangeName_Title"),
            Content = string.Format(Localize.Get("ChangeName_ConfirmMessage"), nameNew),
            TextYes = Localize.Get("ChangeName_Submit"),
            TextNo = Localize.Get("NO_BUTTON"),
            CallbackNo = () => { },
            CallbackYes = () => { ConfirmedNickname(pack, nameNew); }
        });
    }
    
    /// <summary>
    /// Same checks as SubmitNickName, but it compares against the cached guild name in
    /// GuildService.GuildInfo.
    /// </summary>
    private void SubmitGuildName(MasterOtherShopPackage pack, string nameNew)
    {
        if (string.IsNullOrEmpty(nameNew))
        {
            Publish(new OpenRetryPopupCommand()
            {
                Title = Localize.Get("ChangeGuildName_Title"),
                Content = Localize.Get("REGISTER_GUILDNAME_IS_EMPTY"),
                ButtonName = Localize.Get("Accept"),
                Action = () => { }
            });
            return;
        }
        
        if (nameNew.Equals(GuildService.Instance.GuildInfo.Name))
        {
            Publish(new OpenRetryPopupCommand()
            {
                Title = Localize.Get("ChangeGuildName_Title"),
                Content = Localize.Get("ChangeGuildName_NotChange"),
                ButtonName = Localize.Get("Accept"),
                Action = () => { }
            });
            return;
        }

        Publish(new OpenConfirmPopupCommand
        {
            Title = Localize.Get("ChangeGuildName_Title"),
            Content = string.Format(Localize.Get("ChangeGuildName_ConfirmMessage"), nameNew),
            TextYes = Localize.Get("ChangeGuildName_Submit"),
            TextNo = Localize.Get("NO_BUTTON"),
            CallbackNo = () => { },
            CallbackYes = () => { ConfirmedGuildName(pack, nameNew); }
        });
    }

    /// <summary>
    /// Sends the new nickname and the other package id. On success it shows a message containing
    /// the new name. No local currency change is made here.
    /// </summary>
    private void ConfirmedNickname(MasterOtherShopPackage pack, string nameNew)
    {
        var req = new ChangeNicknameShopRequest
        {
            NickName = nameNew,
            OtherPackageId = pack.Id
        };
        req.Request(() =>
        {
            Publish(new OpenRetryPopupCommand
            {
                Content = string.Format(Localize.Get("ChangeName_SuccessMessage"), nameNew),
                Title = Localize.Get("ChangeName_Title"),
            });
        });
    }
    
    /// <summary>
    /// The request carries only the new name. On success it updates the cached guild name and
    /// subtracts pack.Price from the pack's currency on the client through AddCurrencyValue with a
    /// negative amount, then shows the success popup.
    /// </summary>
    private void ConfirmedGuildName(MasterOtherShopPackage pack, string nameNew)
    {
        var req = new UpdateGuildNameRequest
        {
            Name = nameNew
        };
        req.Request(() =>
        {
            GuildService.Instance.GuildInfo.Name = nameNew;
            ShopService.Instance.AddCurrencyValue(pack.MoneyType, -pack.Price, "Buy In Shop");

            Publish(new OpenRetryPopupCommand
            {
                Content = string.Format(Localize.Get("ChangeGuildName_SuccessMessage"), nameNew),
                Title = Localize.Get("ChangeGuildName_Title"),
            });
        });
    }

    /// <summary>
    /// Asks GuildService for the user's guild status only when no guild info is cached and the
    /// guild feature is unlocked. The empty callback leaves handling of the response to
    /// GuildService.
    /// </summary>
    private void FetchGuildInfo()
    {
        if (GuildService.Instance.GuildInfo != null)
        {
            return;
        }
        
        if (!UnlockFeatureService.Instance.CheckFeatureUnlockByType(UnlockFeatureType.Guild))
        {
            return;
        }

        GuildService.Instance.GetUserGuildStatus(info => { });
    }

    /// <summary>
    /// When the app regains focus while the shop is visible, touches are blocked briefly.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus && ShopMenu != null && ShopMenu.Visible )
        {
            BlockFastTouch();
        }
    }

    /// <summary>
    /// When the app resumes from pause while the shop is visible, touches are blocked briefly.
    /// Focus and resume can both fire, and countBlock keeps the overlay up until both blocks end:
    /// 2, then 1, then 0.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus && ShopMenu != null && ShopMenu.Visible)
        {
            BlockFastTouch();
        }
    }

    /// <summary>
    /// Holds the overlay and input lock for 0.5 seconds, with one CloseWaiting matching this
    /// ShowWaiting.
    /// </summary>
    private void BlockFastTouch()
    {
        ShowWaiting();
        Runner.Delay(0.5f, () =>
        {
            CloseWaiting();
        });
    }

    /// <summary>
    /// Locks input through EventSystemManager and counts one more active wait. Each call needs a
    /// matching CloseWaiting.
    /// </summary>
    private void ShowWaiting()
    {
        EventSystemManager.Instance.Lock(string.Empty);
        countBlock += 1;
        SetActive(BlockTouch, true);
    }

    /// <summary>
    /// Releases one input lock and one count. The overlay is hidden only when no waits remain.
    /// </summary>
    private void CloseWaiting()
    {
        EventSystemManager.Instance.Unlock(string.Empty);
        countBlock -= 1;
        if (countBlock <= 0)
        {
            SetActive(BlockTouch, false);
        }
    }
}
