/*
 * Looks up shop, ruby and other package master records through the long-keyed master data service,
 * keeps per-package purchase records in TempData, sends purchase and stamina-recovery requests,
 * and opens the shop screen or not-enough-currency popups. Each ShowLackOfMoney overload fills in
 * what it lacks and forwards to the eight-argument overload. The defaults are icon 0, no back
 * button, title and message from GameDefine.GetNotEnoughMoney, and no-op callbacks. For a stamina
 * shortfall below the maximum, that overload switches to a recovery flow. The recovery flow offers
 * the first stamina ticket and the RecoverStamina package, whichever exist, and on confirm sends a
 * ticket or currency request based on the chosen option's Type.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// Other code reaches this through Service&lt;ShopService&gt;.Instance, as the recovery helpers
/// below also do.
/// </summary>
public class ShopService : Service<ShopService> {
    /// <summary>
    /// Only the two accessors below touch this flag, so it holds whatever a caller last set.
    /// </summary>
    private bool _isShowingShop;

    public ShopService()
        : base() {
    }

    public void SetIsShowingShop(bool isShowing) {
        _isShowingShop = isShowing;
    }

    public bool IsShowingShop() {
        return _isShowingShop;
    }

    /// <summary>
    /// Both single lookups take the master record's long Id.
    /// </summary>
    public MasterShopPackage GetMasterShopPackage(long masterId) {
        return DataService<long, MasterData>.Instance.Get<MasterShopPackage>(masterId);
    }

    public MasterRubyPackage GetMasterRubyPackage(long masterId) {
        return DataService<long, MasterData>.Instance.Get<MasterRubyPackage>(masterId);
    }

    /// <summary>
    /// Gives null when no other-package has Type RecoverStamina. CheckRecoverStaminaByItem passes
    /// that null on, and the currency option is then left out of the recovery popup.
    /// </summary>
    public MasterOtherShopPackage GetPackageRecoverStamina() {
        return DataService<long, MasterData>.Instance.GetAll<MasterOtherShopPackage>().FirstOrDefault(x => x.Type == OtherShopType.RecoverStamina);
    }

    public List<MasterOtherShopPackage> GetAllOtherPackage() {
        return DataService<long, MasterData>.Instance.GetAll<MasterOtherShopPackage>();
    }

    public List<MasterShopPackage> GetAllShopPackages() {
        return DataService<long, MasterData>.Instance.GetAll<MasterShopPackage>();
    }

    public List<MasterRubyPackage> GetAllRubyPackages() {
        return DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>();
    }

    /// <summary>
    /// String.Equals is an exact, case-sensitive match. The first matching record wins when codes
    /// repeat, and the result is null when none match.
    /// </summary>
    public MasterRubyPackage GetByPackageCode(string packageCode) {
        return
            DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>()
                .FirstOrDefault(x => x.PackageCode.Equals(packageCode));
    }

    /// <summary>
    /// Repeated calls for the same master return the same TempData object. A new record is created
    /// and stored only on the first call, so later lookups find it.
    /// </summary>
    public UserShopPackage GetOrCreateUserByMaster(MasterShopPackage master) {
        //neu data UserShopPackage chuyen den TempData 
        var pack =
            Service<TempData>.Instance.GetAll<UserShopPackage>()
                .FirstOrDefault(x => x.MasterId == master.Id);

        if (pack != null) {
            return pack;
        }

        pack = CreateUserPackage(master);

        Service<TempData>.Instance.PutFakeModel(pack);
        return pack;
    }

    /// <summary>
    /// Builds a record with zero purchases without storing it anywhere. Callers that need it found
    /// again should use GetOrCreateUserByMaster.
    /// </summary>
    public UserShopPackage CreateUserPackage(MasterShopPackage master) {
        var pack = new UserShopPackage {
            MasterId = master.Id,
            BoughtTimes = 0,
            Id = -1 //use fake as so on, until PutFakeModel
        };
        return pack;
    }

    public void AddCurrencyValue(CurrencyType currency, int add, string logLabel) {
    }

    #region RunBuyShopPackage

    /// <summary>
    /// Only the master package id is sent, and BoughtTimes on the user record is not changed here.
    /// Either callback may be null and is then skipped.
    /// </summary>
    public void RunBuyShopPackage(UserShopPackage pack, Action onSuccess, Action<StatusCode> onError) {
        ShopBuyRequest re = new ShopBuyRequest() {
            packageId = pack.MasterId
        };
        re.Request(() => {
            if (onSuccess != null) {
                onSuccess();
            }
        }, (code) => {
            if (onError != null) {
                onError(code);
            }
        });
    }

    #endregion RunBuyShopPackage

    #region Helper

    /// <summary>
    /// Changes the tab on a shop view that is already open. It also publishes an open-screen
    /// command whose AfterShow sets the same tab on the shown view model, so the tab ends up set
    /// either way.
    /// </summary>
    public void GoToShopTab(ShopTabType tab) {
        if (ShopMenuView.Instance != null) {
            ShopMenuView.Instance.ExecuteChangeShopTab(tab);
        }
        uFrameKernel.Instance.Publish(new OpenScreenCommand() {
            ContentType = typeof(ShopMenuViewModel),
            AfterShow = (vm) => {
                var shopMenuViewModel = vm as ShopMenuViewModel;
                if (shopMenuViewModel != null) {
                    shopMenuViewModel.ExecuteChangeShopTab(tab);
                }
            }
        });
    }

    public void ShowLackOfMoney(CurrencyType type) {
        // Goes through the four-argument overload with icon 0 (no icon change), keepPrevious false
        // and no back button.
        ShowLackOfMoney(type, 0, false, false);
    }

    public void ShowLackOfMoney(CurrencyType type, System.Action callbackYes, System.Action callbackNo) {
        // Title is the Key and message the Value of the GetNotEnoughMoney pair for this currency.
        ShowLackOfMoney(type, 0, false, false, GameDefine.GetNotEnoughMoney(type).Key, GameDefine.GetNotEnoughMoney(type).Value, callbackYes, callbackNo);
    }

    /// <summary>
    /// Never takes the stamina branch. Param carries both the Ticket currency type and the ticket
    /// master, the callbacks are empty actions, and the ticket's own Icon is applied only when it
    /// is positive.
    /// </summary>
    public void ShowLackOfTicket(MasterTicket ticket) {
        var message = GameDefine.GetNotEnoughMoney(CurrencyType.Ticket);
        uFrameKernel.Instance.Publish(new OpenPopupCommand() {
            ContentType = typeof(ShopNavigatorViewModel),
            BeforeShow = (vm) => {
                var shopNavigatorViewModel = vm as ShopNavigatorViewModel;
                if (shopNavigatorViewModel != null) {
                    shopNavigatorViewModel.HasBackButton = false;
                    shopNavigatorViewModel.CallbackYes = () => { 
                    };
                    shopNavigatorViewModel.CallbackNo = () => { 
                    };
                    //Param
                    ObjectParam param = new ObjectParam();
                    param.data.Add("CurrencyType", CurrencyType.Ticket);
                    param.data.Add("MasterTicket", ticket);
                    shopNavigatorViewModel.Param = param;
                    if (ticket.Icon > 0) {
                        shopNavigatorViewModel.ExecuteChangeCurrencyIcon(ticket.Icon);
                    }
                    shopNavigatorViewModel.Title = message.Key;
                    shopNavigatorViewModel.Message = message.Value;
                }
            },
            KeepPrevious = false
        });
    }

    public void ShowLackOfMoney(CurrencyType type, long currencyIcon) {
        ShowLackOfMoney(type, currencyIcon, false, false);
    }

    /// <summary>
    /// Same popup as ShowLackOfTicket, but for a caller-chosen currency and icon, with null instead
    /// of empty callbacks. Title and message are read once here and captured by the BeforeShow
    /// lambda.
    /// </summary>
    public void ShowLackOfDungeonTicket(CurrencyType type, long currencyIcon, MasterTicket masterTicket) {
        string title = GameDefine.GetNotEnoughMoney(type).Key;
        string message = GameDefine.GetNotEnoughMoney(type).Value;
        uFrameKernel.Instance.Publish(new OpenPopupCommand() {
            ContentType = typeof(ShopNavigatorViewModel),
            BeforeShow = (vm) => {
                var shopNavigatorViewModel = vm as ShopNavigatorViewModel;
                if (shopNavigatorViewModel != null) {
                    shopNavigatorViewModel.HasBackButton = false;
                    shopNavigatorViewModel.CallbackYes = null;
                    shopNavigatorViewModel.CallbackNo = null;
                    //Param
                    ObjectParam param = new ObjectParam();
                    param.data.Add("CurrencyType", type);
                    param.data.Add("MasterTicket", masterTicket);

                    shopNavigatorViewModel.Message = message;

                    shopNavigatorViewModel.Param = param;
                    if (currencyIcon > 0) {
                        shopNavigatorViewModel.ExecuteChangeCurrencyIcon(currencyIcon);
                    }
                    shopNavigatorViewModel.Title = title;
                }
            },
            KeepPrevious = false
        });
    }

    public void ShowLackOfMoney(CurrencyType type, string title, string message) {
        // Caller-supplied text, with the default icon and flags and no-op callbacks.
        ShowLackOfMoney(type, 0, false, false, title, message, delegate { }, delegate { });
    }

    public void ShowLackOfMoney(CurrencyType type, long currencyIcon, bool keepPrevious, bool hasBackButton) {
        // Fills title and message from GetNotEnoughMoney and passes no-op callbacks, so the
        // popup's Yes and No actions are not null.
        ShowLackOfMoney(type, currencyIcon, keepPrevious, hasBackButton, GameDefine.GetNotEnoughMoney(type).Key, GameDefine.GetNotEnoughMoney(type).Value, delegate { }, delegate { });
    }

    /// <summary>
    /// A stamina shortfall opens the recovery flow only while Stamina is below MaxStamina. With
    /// Stamina 50 and MaxStamina 50, the normal shop popup opens instead. All view model fields are
    /// set in BeforeShow, before the popup is displayed.
    /// </summary>
    public void ShowLackOfMoney(CurrencyType type, long currencyIcon, bool keepPrevious, bool hasBackButton, string title, string message, System.Action callbackYes, System.Action callbackNo) {
        UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;
        if (type == CurrencyType.Stamina && userInfo.Stamina < userInfo.MaxStamina) {
            ShowRecoverStamina();
        }
        else {
            uFrameKernel.Instance.Publish(new OpenPopupCommand() {
                ContentType = typeof(ShopNavigatorViewModel),
                BeforeShow = (vm) => {
                    var shopNavigatorViewModel = vm as ShopNavigatorViewModel;
                    if (shopNavigatorViewModel != null) {
                        shopNavigatorViewModel.HasBackButton = hasBackButton;
                        shopNavigatorViewModel.CallbackYes = callbackYes;
                        shopNavigatorViewModel.CallbackNo = callbackNo;
                        //Param
                        ObjectParam param = new ObjectParam();

                        // For BoughtRuby the message is a format string: {0} takes the bought ruby
                        // and {1} the free ruby, read when the popup is about to show. For
                        // example, "Have {0}+{1}" with 30 and 5 gives "Have 30+5".
                        if (type == CurrencyType.BoughtRuby) {
                            param.data.Add("CurrencyType", CurrencyType.BoughtRuby);
                            UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
            
                            shopNavigatorViewModel.Message = string.Format(message, userMoney.BoughtRuby,
                                userMoney.FreeRuby);
                        }
                        else {
                            param.data.Add("CurrencyType", type);

                            shopNavigatorViewModel.Message = message;
                        }

                        shopNavigatorViewModel.Param = param;
                        // An icon of 0 or below skips the icon change.
                        if (currencyIcon > 0) {
                            shopNavigatorViewModel.ExecuteChangeCurrencyIcon(currencyIcon);
                        }

                        shopNavigatorViewModel.Title = title;
                    }
                },
                KeepPrevious = keepPrevious
            });
        }
    }

    /// <summary>
    /// The choice popup opens if either a stamina ticket or a RecoverStamina package exists. With
    /// neither, an alert is shown and the shop screen opens after it closes.
    /// </summary>
    public void ShowRecoverStamina() {
        KeyValuePair<UserTicket, MasterOtherShopPackage> pair = CheckRecoverStaminaByItem();
        if (pair.Key != null || pair.Value != null) {
            ShowRecoverStaminaByItem(pair.Key, pair.Value);
        } else {
            uFrameKernel.Instance.Publish(new OpenAlertPopupCommand() {
                Content = "No config recover stamina by ticket or honor",
                AfterClose = delegate {
                    uFrameKernel.Instance.Publish(new OpenScreenCommand() { ContentType = typeof(ShopMenuViewModel) });
                }
            });
        }
    }

    /// <summary>
    /// Key is the user's record for the first stamina ticket, obtained through
    /// GetOrCreateUserTicket, or null when no stamina ticket is defined. Value is the
    /// RecoverStamina package or null.
    /// </summary>
    public KeyValuePair<UserTicket, MasterOtherShopPackage> CheckRecoverStaminaByItem() {
        UserTicket userTicket = null;
        MasterTicket masterTicket = GetRecoverStaminaTicket();
        if (masterTicket != null) {
            userTicket = Service<TicketService>.Instance.GetOrCreateUserTicket(masterTicket.Id);
        }
        var shopPackage = Service<ShopService>.Instance.GetPackageRecoverStamina();
        return new KeyValuePair<UserTicket, MasterOtherShopPackage>(userTicket, shopPackage);
    }

    /// <summary>
    /// Only the first entry of the stamina ticket list is used, and the result is null when the
    /// list is empty.
    /// </summary>
    public MasterTicket GetRecoverStaminaTicket() {
        List<MasterTicket> listTicketStamina = Service<TicketService>.Instance.GetTicketStamina();
        if (listTicketStamina.Count > 0) {
            return listTicketStamina[0];
        }
        return null;
    }

    /// <summary>
    /// Builds up to two options: the ticket first, costing 1 with ItemId set to its master id, then
    /// the package, costing its Price with ItemId 0. The first option added is preselected, so the
    /// ticket is chosen by default when both exist. Yes passes only the selected option's Type to
    /// RunRecoverStaminaByItem.
    /// </summary>
    private void ShowRecoverStaminaByItem(UserTicket userTicket, MasterOtherShopPackage shopPackage) {
        uFrameKernel.Instance.Publish(new OpenPopupCommand() {
            ContentType = typeof(PopupMoneyUseViewModel),
            BeforeShow = (vm) => {
                var popupMoneyUse = vm as PopupMoneyUseViewModel;
                if (popupMoneyUse != null) {
                    // Clearing first keeps the list to the options added below.
                    popupMoneyUse.Tickets.ClearListViewModel();
                    popupMoneyUse.Title = Localize.Get("RecoverStamina_Title");
                    popupMoneyUse.Message = Localize.Get("RecoverStamina_Message");
                    popupMoneyUse.CallbackYes = delegate (MoneyInUseViewModel select) {
                        RunRecoverStaminaByItem(select.Type, userTicket, shopPackage);
                    };
                    popupMoneyUse.CallbackNo = null;
                    popupMoneyUse.TextNo = Localize.Get("NO_BUTTON");
                    popupMoneyUse.TextYes = Localize.Get("RecoverStamina_Yes");
                    if (userTicket != null) {
                        MoneyInUseViewModel miu = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<MoneyInUseViewModel>(uFrame.Kernel.uFrameKernel.Instance.OneController);
                        miu.ItemId = userTicket.MasterId;
                        miu.Number = 1;
                        miu.Type = CurrencyType.Ticket;
                        miu.Message = string.Format(Localize.Get("RecoverStamina_TicketMessage"), userTicket.Number);
                        miu.Title = Localize.Get("RecoverStamina_TicketTitle");
                        miu.Question = Localize.Get("RecoverStamina_TicketQuestion");
                        popupMoneyUse.Tickets.Add(miu);
                    }
                    if (shopPackage != null) {
                        MoneyInUseViewModel miu = uFrame.MVVM.MVVMKernelExtensions.CreateViewModel<MoneyInUseViewModel>(uFrame.Kernel.uFrameKernel.Instance.OneController);
                        miu.ItemId = 0;
                        miu.Number = shopPackage.Price;
                        miu.Type = shopPackage.MoneyType;
                        UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
                        // {0} is the package price and {1} the user's current Honor.
                        miu.Message = string.Format(Localize.Get("RecoverStamina_HonorMessage"), miu.Number, userMoney.Honor);
                        miu.Title = Localize.Get("RecoverStamina_HonorTitle");
                        miu.Question = Localize.Get("RecoverStamina_HonorQuestion");
                        popupMoneyUse.Tickets.Add(miu);
                    }
                    if (popupMoneyUse.Tickets.Count > 0) {
                        popupMoneyUse.Tickets[0].ExecuteSelectThisTicket();
                    }
                }
            }
        });
    }

    /// <summary>
    /// The Ticket path needs at least one ticket, or else it opens the ticket shortage popup with
    /// the ticket's icon. Other types pay with the package after a balance check. For example,
    /// Price 50 with 30 held opens the shortage popup for that MoneyType and sends no request.
    /// </summary>
    private void RunRecoverStaminaByItem(CurrencyType moneyType, UserTicket userTicket, MasterOtherShopPackage pack) {
        if (moneyType == CurrencyType.Ticket) {
            if (userTicket == null) {
                Debug.LogError("Null ticket recover stamina");
            }
            else {
                if (userTicket.Number >= 1) {
                    RecoverStaminaByTicketRequest re = new RecoverStaminaByTicketRequest();
                    re.userTicketId = userTicket.Id;
                    re.Request(delegate {
                        // Only success changes local state, setting LastRestoreStamina to 0.
                        // Failure is ignored and shows nothing.
                        Service<UserInfoService>.Instance.UserInfo.LastRestoreStamina = 0;
                    }, delegate {

                    });
                } else {
                    Service<ShopService>.Instance.ShowLackOfMoney(CurrencyType.Ticket, userTicket.Master.Icon);
                }
            }
        }
        else {
            // A non-Ticket option comes only from the package entry, and that entry is added only
            // when the package is non-null.
            long current = Service<UserInfoService>.Instance.GetCurrencyValue(pack.MoneyType);
            if (current >= pack.Price) {
                ShopBuyOtherRequest re = new ShopBuyOtherRequest();
                re.otherPackageId = pack.Id;
                re.Request(delegate {
                    Service<UserInfoService>.Instance.UserInfo.LastRestoreStamina = 0;
                }, delegate {

                });
            }
            else {
                Service<ShopService>.Instance.ShowLackOfMoney(pack.MoneyType);
            }
        }
    }

    #endregion Helper
}
