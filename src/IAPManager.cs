/*
 * Runs in-app purchases through a native store binding and a game server. PurchaseProduct fetches
 * a server payload and opens the native purchase flow. The native side answers by calling the
 * public Callback methods named by the constants, and these fire the stored delegates. A purchased
 * receipt is verified by the server and then consumed natively, and the result arrives in
 * CallbackConsume. ProcessPendingPurchase recovers unfinished purchases one at a time while input
 * is locked: server-verified records first, then receipts the store still lists as pending. Three
 * fields gate this work: _isPurchasing allows one purchase at a time, _consumeData holds the
 * single consume in flight, and _isProcessingPendingPurchase prevents overlapping recoveries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pathfinding.Serialization.JsonFx;
using UniRx;
using UnityEngine;
using com.lanbeto.aya2.flatbuffers.common;
using System.Text;

public class IAPManager : MonoBehaviour, IPurchase
{
    /// <summary>
    /// These three strings are names of methods on this class that the native side invokes by name
    /// on this object, so renaming one of those methods needs the matching constant changed.
    /// </summary>
    public const string OnPurchaseSuccess = "CallbackPurchaseSuccess";
    public const string OnPurchaseFailed = "CallbackPurchaseFailed";
    public const string OnConsume = "CallbackConsume";
    public const string EmptyReceiptStr = "購入の認証に失敗しました。";
    public const string VerifyFailedStr = "購入に失敗しました。";
    public const string CanNotConsumeStr = "購入処理が完了していません。";
    public const string PurchaseFailedStr = "購入処理が失敗しました。";
    /// <summary>
    /// This is a sentinel error string, not user text: PurchaseProduct compares the popup error
    /// against it to tell a cancel apart from a failure.
    /// </summary>
    public const string UserCancel = "UserCancel";

    /// <summary>
    /// This is the number of seconds GetPendingPurchase waits before finishing the pending-list
    /// read itself, in case the native side never calls CallbackPendingFinish.
    /// </summary>
    public const float PendingTimeout = 2f;

    private static IPurchase _instance;

    /// <summary>
    /// Set by Consume and resolved and cleared by CallbackConsume, so only one consume can be
    /// outstanding at a time.
    /// </summary>
    private PurchaseData _consumeData;
    /// <summary>
    /// These delegates belong to the open native purchase popup; each native callback clears the
    /// other one, so a single popup reports only one outcome.
    /// </summary>
    private Action<UserReceipt> _onPurchaseSuccess;
    private Action<string> _onPurchaseError;

    /// <summary>
    /// Set at the start of PurchaseProduct and cleared on success, error or cancel; while it is
    /// set, further purchase requests are rejected.
    /// </summary>
    private bool _isPurchasing;

    /// <summary>
    /// Filled by CallbackPendingResult with raw receipt strings in the underscore-separated format
    /// that ParseReceipt reads.
    /// </summary>
    private readonly Queue<string> _pendingQueue = new Queue<string>();

    private Action _onGetPendingSuccess;

    private string _processingPackageId;
    /// <summary>
    /// Guards ProcessPendingPurchase against running twice. Only StopProcessPending clears it, and
    /// that method also releases the input lock.
    /// </summary>
    private bool _isProcessingPendingPurchase;

    public static IPurchase Instance
    {
        get
        {
            // On first access this creates a host object that survives scene loads, so native
            // callbacks sent to gameObject.name still reach it after a scene change.
            if (_instance == null)
            {
                var go = new GameObject();
                _instance = go.AddComponent<IAPManager>();
                go.name = string.Format("[{0}]", typeof(IAPManager));
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    /// <summary>
    /// The chain is GetPayload, then PurchasePopup, then VerifyAndConsume, and each step only
    /// starts from the previous step's success callback. A failure after the store popup opened,
    /// other than a user cancel, starts ProcessPendingPurchase so that a paid but unfinished
    /// purchase can be recovered. A payload failure only reports the error, because nothing was
    /// bought yet.
    /// </summary>
    public void PurchaseProduct(string packageId, Action<PurchaseSuccess> onSuccess, Action<PurchaseError> onError)
    {
        Log("PurchaseProduct: " + packageId);

        // This rejection leaves the running purchase's state untouched.
        if (IsPurchasing())
        {
            var error = new PurchaseError() { Message = "Purchasing other package: " + _processingPackageId };
            ActionUtil.Execute(onError, error);
            return;
        }

        _isPurchasing = true;
        _processingPackageId = packageId;

        GetPayload(packageId, payload =>
        {
            Log("Request payload success: " + payload);
            PurchasePopup(packageId, payload,
                receipt =>
                {
                    VerifyAndConsume(receipt,
                        data =>
                        {
                            ActionUtil.Execute(onSuccess, data);
                            _isPurchasing = false;
                        },
                        error =>
                        {
                            ActionUtil.Execute(onError, error);
                            _isPurchasing = false;
                            ProcessPendingPurchase();
                        });
                },
                error =>
                {
                    // A cancel skips recovery because no purchase took place.
                    var isCancel = error == UserCancel;
                    PurchaseError(onError, error, isCancel);
                    if (!isCancel)
                    {
                        ProcessPendingPurchase();
                    }
                });
        },
            error =>
            {
                // The server status code is turned into a readable message before the caller sees
                // it.
                var message = ApiTranslator.TranslateStatus(error);
                PurchaseError(onError, message);
            });
    }

    /// <summary>
    /// Reports the error and then clears the busy flag so that the next purchase can start;
    /// isCancel lets the caller treat a user cancel differently.
    /// </summary>
    private void PurchaseError(Action<PurchaseError> onError, string message, bool isCancel = false)
    {
        ActionUtil.Execute(onError, new PurchaseError() { Message = message, IsCancel = isCancel });
        _isPurchasing = false;
    }

    public bool IsPurchasing()
    {
        return _isPurchasing;
    }

    private void GetPayload(string packageId, Action<string> onSuccess, Action<StatusCode> onError)
    {
        Log("GetPayload: " + packageId);
        // No server payload is needed on iOS, so the chain continues with an empty string.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ActionUtil.Execute(onSuccess, string.Empty);
            return;
        }
        var request = new GetPayloadRequest() { packageCode = packageId };
        request.Request<GetPayloadResponse>(
            res =>
            {
                ActionUtil.Execute(onSuccess, res.payload);
            },
            onError);
    }

    /// <summary>
    /// Stores the callbacks that CallbackPurchaseSuccess or CallbackPurchaseFailed will fire, then
    /// hands this object's name and those method names to the native binding.
    /// </summary>
    private void PurchasePopup(string packageId, string payload, Action<UserReceipt> onSuccess, Action<string> onError)
    {
        Log("PurchasePopup");
        _onPurchaseSuccess = onSuccess;
        _onPurchaseError = onError;

        if (Application.platform == RuntimePlatform.Android)
        {
            // Android requires a payload. An empty one fails at once, and the stored callbacks are
            // cleared so a late native callback cannot fire them.
            if (string.IsNullOrEmpty(payload))
            {
                Log("Empty payload");
                ActionUtil.Execute(onError, "無効なパラメーターです。");
                ResetPurchasePopupCallback();
                return;
            }
            IAPBinding.PurchaseProduct(packageId, payload, gameObject.name, OnPurchaseSuccess, OnPurchaseFailed);
        }
        else
        {
            IAPBinding.PurchaseProduct(packageId, gameObject.name, OnPurchaseSuccess, OnPurchaseFailed);
        }
    }

    private void ResetPurchasePopupCallback()
    {
        _onPurchaseSuccess = null;
        _onPurchaseError = null;
    }

    #region Consume IAP
    /// <summary>
    /// Called by the native side. It parses the receipt, fires the success delegate and drops the
    /// error delegate so a later failure message for the same popup does nothing.
    /// </summary>
    public void CallbackPurchaseSuccess(object result)
    {
        Log("CallbackPurchaseSuccess: " + result);
        var userReceipt = ParseReceipt(result);
        Log(string.Format("UserReceipt(ok): {0}, {1}, {2}", userReceipt.packageCode, userReceipt.transactionId, userReceipt.status));
        ActionUtil.ExecuteOnce(ref _onPurchaseSuccess, userReceipt);
        _onPurchaseError = null;
    }

    public void CallbackPurchaseFailed(object result)
    {
        Log("CallbackPurchaseFailed: " + result);
        var resultString = result != null ? result.ToString() : string.Empty;

        // Either of these two result strings counts as a user cancel; any other result becomes the
        // generic PurchaseFailedStr.
        if (resultString.Equals((-1005).ToString()) || resultString.Equals("User canceled")) // User canceled
        {
            ActionUtil.ExecuteOnce(ref _onPurchaseError, UserCancel);
        }
        else
        {
            ActionUtil.ExecuteOnce(ref _onPurchaseError, PurchaseFailedStr);
        }

        _onPurchaseSuccess = null;
    }

    /// <summary>
    /// The input is split on '_', so its fields must not contain '_' or the positions shift. On
    /// Android the fields are [0] the Base64 text of the UTF-8 original JSON, [1] the payload, [2]
    /// the package id and [3] the receipt. On other platforms they are [0] the receipt, [1] the
    /// transaction id and [2] the package id. For example, "r_t1_pkg" on iOS gives receipt "r",
    /// transactionId "t1" and packageCode "pkg". Fields a platform does not supply stay empty
    /// strings.
    /// </summary>
    private static UserReceipt ParseReceipt(object result)
    {
        Log("ParseReceipt");
        var newResult = result as string;

        var receiptArray = newResult.Split('_');

        var originalJson = string.Empty;
        var payload = string.Empty;
        var transactionId = string.Empty;
        var packageId = string.Empty;
        var receipt = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            var json = receiptArray[0];
            byte[] bytes = Convert.FromBase64String(json);
            originalJson = Encoding.UTF8.GetString(bytes);

            payload = receiptArray[1];
            packageId = receiptArray[2];
            receipt = receiptArray[3];
        }
        else
        {
            receipt = receiptArray[0];
            transactionId = receiptArray[1];
            packageId = receiptArray[2];
        }

        var userReceipt = new UserReceipt
        {
            Id = TimeHelper.CurrentTimeStamp(),
            packageCode = packageId,
            status = ReceiptStatus.New,
            receipt = receipt,
            payload = payload,
            originalJson = originalJson,
            transactionId = transactionId
        };
        return userReceipt;
    }

    /// <summary>
    /// The callbacks are stored before the native call, because CallbackConsume resolves them.
    /// Android consumes through the plugin, which reports back later. Other platforms finish the
    /// transaction and at once send "&lt;id&gt;_0" to CallbackConsume, which reads status 0 as
    /// success, so the consume completes synchronously.
    /// </summary>
    private void Consume(UserReceipt userReceipt, long userIapId, Action<PurchaseSuccess> onSuccess, Action<PurchaseError> onError)
    {
        Log("Consume");
        _consumeData = new PurchaseData { Receipt = userReceipt, UserIapId = userIapId };
        _consumeData.SetOnSuccess(onSuccess);
        _consumeData.SetOnError(onError);
        if (Application.platform == RuntimePlatform.Android)
        {
            Log("ConsumeNative: " + userReceipt.idOfPurchase + "->" + userReceipt.originalJson);
            IAPBinding.ConsumePurchase(userReceipt.idOfPurchase, userReceipt.originalJson, userReceipt.receipt, gameObject.name, OnConsume);

        }
        else
        {
            IAPBinding.FinishCurrentTransaction(userReceipt.transactionId);
            SendMessage(OnConsume, userReceipt.idOfPurchase + "_0");
        }
    }

    /// <summary>
    /// Wraps a server purchase record in a receipt and passes the record's Id as the user IAP id.
    /// </summary>
    private void Consume(UserIAP userIap, Action<PurchaseSuccess> onSuccess, Action<PurchaseError> onError)
    {
        Log(string.Format("Consume(userIAP) : {0}, {1}, {2}, {3}, {4}", userIap.Id, userIap.packageId, userIap.transactionId, userIap.verified, userIap.completed));
        var userReceipt = new UserReceipt(userIap);
        Consume(userReceipt, userIap.Id, onSuccess, onError);
    }

    /// <summary>
    /// The message has the form "&lt;id&gt;_&lt;status&gt;". Status "0" or "8" means success and
    /// anything else means failure; for example "abc_8" succeeds and "abc_3" fails. A message
    /// without '_' throws on s[1] and is reported as a failure. A message that arrives while no
    /// consume is pending is ignored.
    /// </summary>
    public void CallbackConsume(string message)
    {
        if (_consumeData != null)
        {
            Log("CallbackConsume: " + message);
            try
            {
                var s = message.Split('_');
                var idOfProduct = s[1];
                if (idOfProduct == "0" || idOfProduct == "8")
                {
                    Log("Consume success");
                    _consumeData.CallSuccess();
                }
                else
                {
                    Log("Consume error: " + idOfProduct);
                    _consumeData.CallError(CanNotConsumeStr);
                }
            }
            catch
            {
                Log("Consume exception");
                _consumeData.CallError(CanNotConsumeStr);
            }
            _consumeData = null;
        }
    }
    #endregion

    #region Verify and Pending Purchases
    /// <summary>
    /// iOS sends the receipt, while Android sends the same field as the signature together with the
    /// original JSON. Only a successful server verification leads to a consume, and the consume
    /// uses the server's userBuyRubyId so that a later grant can refer to that record. If
    /// verification fails, the status code goes to onError as text and no consume happens.
    /// </summary>
    private void VerifyAndConsume(UserReceipt receipt, Action<PurchaseSuccess> onSuccess, Action<PurchaseError> onError)
    {
        Log("VerifyAndConsume");
        var request = new VerifyPurchaseRequest()
        {
            transactionId = receipt.transactionId,
            packageCode = receipt.packageCode
        };
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            request.receipt = receipt.receipt;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            request.signature = receipt.receipt;
            request.originalJson = receipt.originalJson;
        }
        Log(string.Format("VerifyPurchase, request: {0}, {1}", request.packageCode, request.transactionId));
        request.Request<VerifyPurchaseResponse>(
            response =>
            {
                Log("Verify success: " + JsonWriter.Serialize(response));
                Consume(receipt, response.userBuyRubyId, onSuccess, onError);
            },
            error =>
            {
                var errorResult = new PurchaseError { Message = error.ToString() };
                ActionUtil.Execute(onError, errorResult);
            });
    }

    /// <summary>
    /// Locks input and then asks the server for purchases it verified but never completed. If there
    /// are any, a confirmation dialog is shown and processing starts from its OK callback. If there
    /// are none, the code moves straight on to the store-pending step. If the request fails, it
    /// logs the error and unlocks.
    /// </summary>
    public void ProcessPendingPurchase()
    {
        if (_isProcessingPendingPurchase)
        {
            Log("ProcessingPendingPurchase");
            return;
        }

        _isProcessingPendingPurchase = true;
        EventSystemManager.Instance.Lock(string.Empty);

        Log("ProcessPendingPurchase");
        var request = new GetVerifiedPurchaseRequest();
        request.Request<GetVerifiedPurchaseResponse>(response =>
        {
            Log("Pending count: " + response.purchases.Count);
            var verifiedQueue = new Queue<UserIAP>();
            foreach (var userIap in response.purchases)
            {
                verifiedQueue.Enqueue(userIap);
            }
            if (verifiedQueue.Count > 0)
            {
                Message(Localize.Get("ShopMenu_ConfirmProcessUncompletedIAP"),
                    () => ProcessVerifiedPurchase(verifiedQueue));
            }
            else
            {
                ProcessVerifiedPurchase(verifiedQueue);
            }
        },
        error =>
        {
            Log(error);
            StopProcessPending();
        });
    }

    /// <summary>
    /// Unlocks only while a recovery is active, which keeps each Lock paired with exactly one
    /// Unlock.
    /// </summary>
    public void StopProcessPending()
    {
        if (_isProcessingPendingPurchase)
        {
            Log("StopProcessPending");
            _isProcessingPendingPurchase = false;
            EventSystemManager.Instance.Unlock(string.Empty);
        }
    }

    public void ResetIsPurchasing()
    {
        _isPurchasing = false;
    }

     public bool IsProcessPendingSuccess
     {
         get { return !_isProcessingPendingPurchase; }
     }

    /// <summary>
    /// The order is fixed: server-verified records first, then native pending receipts, and finally
    /// StopProcessPending to release the lock.
    /// </summary>
    private void ProcessVerifiedPurchase(Queue<UserIAP> queue)
    {
        ProcessVerifiedPurchase(queue, () =>
        {
            GetPendingPurchase(pendingQueue =>
            {
                ProcessPendingReceipts(pendingQueue, () =>
                {
                    StopProcessPending();
                    Log("ProcessPendingPurchase success");
                });
            });
        });
    }

    /// <summary>
    /// Handles one receipt at a time by recursing from each completion. Failures are logged and
    /// skipped so one bad receipt does not stop the rest, and an empty queue calls onSuccess at
    /// once.
    /// </summary>
    private void ProcessPendingReceipts(Queue<string> queue, Action onSuccess)
    {
        if (queue.Count > 0)
        {
            var result = queue.Dequeue();
            ProcessPendingReceipt(result,
                () => ProcessPendingReceipts(queue, onSuccess),
                error =>
                {
                    Log(error);
                    ProcessPendingReceipts(queue, onSuccess);
                });
        }
        else
        {
            ActionUtil.Execute(onSuccess);
        }
    }

    /// <summary>
    /// A pending receipt takes the same parse, verify and consume path as a fresh purchase, and
    /// then the purchased content is granted.
    /// </summary>
    private void ProcessPendingReceipt(string result, Action onSuccess, Action<string> onError)
    {
        Log("ProcessPendingReceipt: " + result);
        var userReceipt = ParseReceipt(result);
        Log(string.Format("UserReceipt(ok): {0}, {1}, {2}",
            userReceipt.packageCode, userReceipt.transactionId, userReceipt.status));
        VerifyAndConsume(userReceipt,
            data =>
            {
                RequestRubyOrPassBonus(data.Receipt, data.UserIapId, onSuccess, onError);
            },
            error => { ActionUtil.Execute(onError, error.Message); }
            );
    }

    /// <summary>
    /// Clears the shared queue, sets a completion that hands that same queue to onSuccess, then
    /// starts the timeout and asks the native side to stream results. Both the timer and the native
    /// side call CallbackPendingFinish, which invokes the stored delegate through ExecuteOnce.
    /// </summary>
    private void GetPendingPurchase(Action<Queue<string>> onSuccess)
    {
        _pendingQueue.Clear();
        _onGetPendingSuccess = () => ActionUtil.Execute(onSuccess, _pendingQueue);
        Runner.Delay(PendingTimeout, CallbackPendingFinish);
        IAPBinding.GetAllPendingListPurchases(gameObject.name, "CallbackPendingResult", "CallbackPendingFinish");
    }

    public void CallbackPendingResult(string message)
    {
        Log("CallbackPendingResult: " + message);
        _pendingQueue.Enqueue(message);
    }

    public void CallbackPendingFinish()
    {
        Log("CallbackPendingFinish");
        ActionUtil.ExecuteOnce(ref _onGetPendingSuccess);
    }

    /// <summary>
    /// Consumes and grants each verified record in turn. A consume or grant error is logged and the
    /// loop moves on to the next record.
    /// </summary>
    private void ProcessVerifiedPurchase(Queue<UserIAP> queue, Action onSuccess)
    {
        if (queue.Count > 0)
        {
            var userIap = queue.Dequeue();
            Consume(userIap,
                data =>
                {
                    RequestRubyOrPassBonus(data.Receipt, data.UserIapId,
                        () => ProcessVerifiedPurchase(queue, onSuccess), error =>
                        {
                            Log(error);
                            ProcessVerifiedPurchase(queue, onSuccess);
                        });
                },
                error =>
                {
                    Log(error);
                    ProcessVerifiedPurchase(queue, onSuccess);
                });
        }
        else
        {
            ActionUtil.Execute(onSuccess);
        }
    }
    #endregion

    #region Request Bonus
    /// <summary>
    /// Looks up the package code in three master tables, with ruby packages also filtered by device
    /// type. A ruby package match wins over a pass bonus, and a pass bonus wins over a guerrilla
    /// shop item; with no match, onError receives "No master data found". Each branch reports
    /// completion to the server with userBuyRubyId before showing its result.
    /// </summary>
    private static void RequestRubyOrPassBonus(UserReceipt receipt, long userBuyRubyId, Action onSuccess, Action<string> onError)
    {
        var rubyPackage = DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>()
            .Where(x => x.DeviceType == VersionControl.GetDeviceType())
            .FirstOrDefault(x => x.PackageCode.Equals(receipt.packageCode));
        var passBonus = DataService<long, MasterData>.Instance.GetAll<MasterPassBonus>()
            .FirstOrDefault(x => x.PackageCode.Equals(receipt.packageCode));
        var guerrillaShopItem = DataService<long, MasterData>.Instance.GetAll<MasterGuerrillaShopItem>()
            .FirstOrDefault(x => !string.IsNullOrEmpty(x.PackageCode) && x.PackageCode == receipt.packageCode);

        if (rubyPackage != null)
        {
            var completeBuyRubyRequest = new CompleteBuyRubyRequest
            {
                userBuyRubyId = userBuyRubyId,
                masterRubyPackageId = rubyPackage.Id
            };

            Log("CompleteBuyRubyRequest: " + JsonWriter.Serialize(completeBuyRubyRequest));
            completeBuyRubyRequest.Request(
                () =>
                {
                    Log("CompleteBuyRubyRequest: success!");
                    BuyRubySuccess(rubyPackage, onSuccess);
                },
                error =>
                    ActionUtil.Execute(onError, "CompleteBuyRubyRequest(failed): " + error));
        }
        else if (passBonus != null)
        {
            Log("OnBuyPassBonusSuccess (pass bonus)");
            Service<PassBonusService>.Instance.CompleteBuyPassBonus(userBuyRubyId, passBonus.Id,
                () => BuyPassBonusSuccess(onSuccess),
                code =>
                    ActionUtil.Execute(onError, code.ToString()));
        }
        else if (guerrillaShopItem != null)
        {
            var req = new GuerrillaShopBuyRequest
            {
                UserBuyRubyId = userBuyRubyId,
                ItemId = guerrillaShopItem.Id
            };
            Debug.Log("OnBuyRubySuccess: " + JsonWriter.Serialize(req));
            req.Request(() =>
            {
                Debug.Log("CompleteBuyRubyRequest: success!");
                Service<GuerrillaShopService>.Instance.BuyIAPSuccess(guerrillaShopItem, onSuccess);
            },
                code =>
                {
                    Debug.Log("CompleteBuyRubyRequest(failed): " + code);
                    ActionUtil.Execute(onError, "CompleteBuyRubyRequest(failed): " + code);
                });
        }
        else
        {
            ActionUtil.Execute(onError, "No master data found");
        }
    }

    /// <summary>
    /// onOk is tied to the dialog's OK button, so a recovery loop only moves on once the player
    /// dismisses the dialog. The package's Ruby amount is inserted into the localized template.
    /// </summary>
    private static void BuyRubySuccess(MasterRubyPackage package, Action onOk)
    {
        AudioManager.Instance.PlaySoundEffectByKey("Ruby_se", null);
        Message(string.Format(Localize.Get("BuyRubyResult"), package.Ruby), onOk);
        GoogleAnalyticHelper.Instance.LogScreen("Complete_Buy_Ruby");
    }

    private static void BuyPassBonusSuccess(Action onOk)
    {
        AudioManager.Instance.PlaySoundEffectByKey("Ruby_se", null);
        Message(Localize.Get("PassBonusBuy_Title"), Localize.Get("PassBonusBuy_RestoreSuccess"), onOk);
    }

    private static void Message(string title, string message, Action onOk = null)
    {
        RequestHelper.ShowMessage(title, message, Localize.Get("OK_BUTTON"), onOk, TextAlign.Mid);
    }

    private static void Message(string message, Action onOk = null)
    {
        Message(string.Empty, message, onOk);
    }
    #endregion

    #region Log
    /// <summary>
    /// Null messages are dropped; every other message goes to both SimpleLog and the Unity console.
    /// </summary>
    private static void Log(object msg)
    {
        if (msg == null) return;
        var logMsg = msg.ToString();
        SimpleLog.Log(logMsg);
        Debug.Log(logMsg);
    }

    /// <summary>
    /// Sends a purchase event with the master price as revenue in JPY. Android matches ruby
    /// packages of the ANDROID device type and pass bonuses by PackageCodeAdr, while other
    /// platforms use IOS and PackageCodeIos; only valid pass bonuses count. A ruby package match
    /// wins, and with no match nothing is sent.
    /// </summary>
    public static void LogAppsFlyer(string packageCode)
    {
        MasterRubyPackage rubyPackage;
        MasterPassBonus passBonus;
        if (Application.platform == RuntimePlatform.Android)
        {
            rubyPackage = DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>()
                .FirstOrDefault(x => x.PackageCode.Equals(packageCode) && x.DeviceType == DeviceType.ANDROID);
            passBonus = DataService<long, MasterData>.Instance.GetAll<MasterPassBonus>()
                .FirstOrDefault(x => x.IsValid && x.PackageCodeAdr.Equals(packageCode));
        }
        else
        {
            rubyPackage = DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>()
                .FirstOrDefault(x => x.PackageCode.Equals(packageCode) && x.DeviceType == DeviceType.IOS);
            passBonus = DataService<long, MasterData>.Instance.GetAll<MasterPassBonus>()
                .FirstOrDefault(x => x.IsValid && x.PackageCodeIos.Equals(packageCode));
        }

        if (rubyPackage != null)
        {
            var dictionary = new Dictionary<string, object>{
                {"af_content_id",packageCode},
                {"af_revenue",rubyPackage.Price},
                {"af_currency","JPY"}
            };
            AppsFlyerTracking.AppsFlyerTrackEvent("af_purchase", dictionary);
        }
        else if (passBonus != null)
        {
            var dictionary = new Dictionary<string, object>{
                {"af_content_id",packageCode},
                {"af_revenue",passBonus.Price},
                {"af_currency","JPY"}
            };
            AppsFlyerTracking.AppsFlyerTrackEvent("af_purchase", dictionary);
        }
    }
    #endregion
}
