/*
 * Completes purchases that were left unfinished, in two phases tracked by step. StartCheck stores
 * the callbacks, substituting defaults, and fetches the server's verified purchases, consuming
 * them one at a time. When that queue empties, it moves to TwoPending, collects pending store
 * purchases from the native IAP binding, and verifies and completes each one. ThreeFinish then
 * passes the completed master packages to onFinish. Each success and failure callback here ends in
 * ProcessNext, which advances one item; WaitForMeFinish polls step every frame.
 */
using UnityEngine;
using System.Collections;
using com.lanbeto.aya2.flatbuffers.common;
using System;
using Pathfinding.Serialization.JsonFx;
using System.Collections.Generic;
using System.Linq;

/// <summary>
///  適当な購入制約を修正するため
/// </summary>
public class PurchaseFixer : Singleton<PurchaseFixer>
{
    /// <summary>
    /// Seconds after which pending collection counts as finished even without the native finish
    /// callback.
    /// </summary>
    const float TIMEOUT = 2;

    public enum CheckStep
    {
        OneVerified,
        TwoPending,
        ThreeFinish
    }

    Action<MasterRubyPackage> onFinishRuby;
    Action<MasterPassBonus> onFinishPassBonus;
    Action<List<MasterModel>> onFinish;
    /// <summary>
    /// Masters matched during the current run; cleared by StartCheck.
    /// </summary>
    List<MasterModel> listFinishPackage = new List<MasterModel>();
    CheckStep step = CheckStep.OneVerified;

    // 検証前
    Queue<UserIAP> listVerified = new Queue<UserIAP>();
    // 検証後
    Queue<string> listPendings = new Queue<string>();

    public void WaitForMeFinish(Action action)
    {
        StartCoroutine(WaitForFinish(action));
    }

    IEnumerator WaitForFinish(Action action)
    {
        // StartCheck resets step, so a waiter started after it waits for the new run to finish.
        while (step != CheckStep.ThreeFinish)
        {
            yield return null;
        }

        if (action != null)
            action();
    }

    public void StartCheck(Action<List<MasterModel>> callbackFinish, Action<MasterRubyPackage> callbackRuby, Action<MasterPassBonus> callbackPassBonus)
    {
        onFinishRuby = callbackRuby;
        onFinishPassBonus = callbackPassBonus;
        onFinish = callbackFinish;
        if (onFinishRuby == null)
        {
            onFinishRuby = DefaultOnFinishRuby;
        }
        if (onFinishPassBonus == null)
        {
            onFinishPassBonus = DefaultOnFinishPassBonus;
        }
        if (onFinish == null)
        {
            onFinish = ls => { };
        }
        // The state is reset before the first request so a previous run's results do not leak in.
        listFinishPackage.Clear();
        step = CheckStep.OneVerified;
        CheckVerifiedPurchase();
    }

    void CheckVerifiedPurchase()
    {
        Log("CheckVerifiedPurchase: " + Time.realtimeSinceStartup);
        listVerified.Clear();
        var request = new GetVerifiedPurchaseRequest();
        request.Request<GetVerifiedPurchaseResponse>(
            (res) =>
        {
            Log("count: " + res.purchases.Count);
            if (res.purchases.Count > 0)
            {
                // One notice is shown for the whole batch, not one per purchase.
                Message(Localize.Get("ShopMenu_ConfirmProcessUncompletedIAP"), null);
            }
            foreach (var item in res.purchases)
            {
                listVerified.Enqueue(item);
            }

            ProcessNext();
        }, (code) =>
        {
            // A failed fetch still calls ProcessNext with an empty queue, which moves straight on
            // to the pending phase.
            ProcessNext();
        });
    }

    void ProcessVerifiedPurchase(UserIAP purchase)
    {
        Log("Fixer (Start Consume): " + purchase.Id + ", " + purchase.packageId);
        Singleton<PurchaseService>.Instance.ConsumePurchase(purchase,
            (receipt, userBuyRubyId) =>
            {
                Log("Fixer (success): " + userBuyRubyId);
                OnBuySuccess(receipt, userBuyRubyId);
            },
            (error, forceRestart) =>
            {
                Log("Fixer (failed): " + error);
                Message(error, null);
                ProcessNext();
            });
    }

    void ProcessNext()
    {
        // Each call handles one item of the current phase or moves to the next phase when that
        // phase's queue is empty.
        if (step == CheckStep.OneVerified)
        {
            if (listVerified.Count > 0)
            {
                var current = listVerified.Dequeue();
                ProcessVerifiedPurchase(current);
            }
            else
            {
                step = CheckStep.TwoPending;
                CheckPendingPurchase();
            }
        }
        else if (step == CheckStep.TwoPending)
        {
            if (listPendings.Count > 0)
            {
                var current = listPendings.Dequeue();
                ProcessPendingPurchase(current);
            }
            else
            {
                // step is set before onFinish so WaitForFinish sees completion.
                step = CheckStep.ThreeFinish;
                onFinish(listFinishPackage);
            }
        }
    }

    /// <summary>
    /// The receipt's packageCode is matched against a valid pass bonus and the ruby package for
    /// this platform; the ruby package is checked first. Every platform other than Android uses the
    /// iOS packages.
    /// </summary>
    void OnBuySuccess(UserReceipt receipt, long userBuyRubyId)
    {
        // PassBonus
        var passBonus = DataService<long, MasterData>.Instance.GetAll<MasterPassBonus>().FirstOrDefault(
                            x => x.IsValid && x.PackageCode.Equals(receipt.packageCode));

        MasterRubyPackage masterRubyPackage = null;
        // Android
        if (Application.platform == RuntimePlatform.Android)
        {
            masterRubyPackage = DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>().Where(
                x => x.DeviceType == DeviceType.ANDROID).FirstOrDefault(
                                    x => x.PackageCode.Equals(receipt.packageCode));
        }
        // IOS
        else
        {
            masterRubyPackage = DataService<long, MasterData>.Instance.GetAll<MasterRubyPackage>().Where(
                x => x.DeviceType == DeviceType.IOS).FirstOrDefault(
                                    x => x.PackageCode.Equals(receipt.packageCode));
        }

        if (masterRubyPackage != null)
        {
            // The package is listed before the completion request, so it stays in the list passed
            // to onFinish even if that request fails.
            listFinishPackage.Add(masterRubyPackage);
            OnBuyRubySuccess(masterRubyPackage, userBuyRubyId);
        }
        else if (passBonus != null)
        {
            listFinishPackage.Add(passBonus);
            OnBuyPassBonusSuccess(passBonus, userBuyRubyId);
        }
        else
        {
            // An unmatched receipt is not listed, and the chain continues.
            Log("No master data found");
            ProcessNext();
        }
    }

    void OnBuyRubySuccess(MasterRubyPackage masterRubyPackage, long userBuyRubyId)
    {
        var request = new CompleteBuyRubyRequest();
        request.userBuyRubyId = userBuyRubyId;
        request.masterRubyPackageId = masterRubyPackage.Id;
        Log("OnBuyRubySuccess: " + JsonWriter.Serialize(request));
        request.Request(() =>
        {
            Log("CompleteBuyRubyRequest: success!");
            // The finish callback runs before moving on to the next item.
            onFinishRuby(masterRubyPackage);
            ProcessNext();
        }, (code) =>
        {
            Log("CompleteBuyRubyRequest(failed): " + code);
            ProcessNext();
        });
    }

    void OnBuyPassBonusSuccess(MasterPassBonus masterPassBonus, long userBuyRubyId)
    {
        Log("OnBuyPassBonusSuccess (pass bonus)");
        Service<PassBonusService>.Instance.CompleteBuyPassBonus(userBuyRubyId, masterPassBonus.Id, () =>
        {
            onFinishPassBonus(masterPassBonus);
            ProcessNext();
        }, (code) =>
        {
            Log("Failed");
            ProcessNext();
        });
    }

    void DefaultOnFinishRuby(MasterRubyPackage arg)
    {
        AudioManager.Instance.PlaySoundEffectByKey("Ruby_se");
        var rubyNum = arg.Ruby;
        Message(string.Format(Localize.Get("BuyRubyResult"), rubyNum), null);
        GoogleAnalyticHelper.Instance.LogScreen("Complete_Buy_Ruby");
    }

    void DefaultOnFinishPassBonus(MasterPassBonus arg)
    {
        AudioManager.Instance.PlaySoundEffectByKey("Ruby_se");
        Message(Localize.Get("PassBonusBuy_Title"), Localize.Get("PassBonusBuy_RestoreSuccess"), () =>
        {
        });
    }


    void CheckPendingPurchase()
    {
        // The flag and queue reset per run, so a second finish signal from this run is ignored.
        getPendingFinished = false;
        listPendings.Clear();

        // The timeout and the native finish callback race; whichever comes first advances the
        // phase through CallbackPendingFinish.
        Runner.Delay(TIMEOUT, CallbackPendingFinish);

        // The callback methods are named by strings, so renaming CallbackPendingResult or
        // CallbackPendingFinish breaks them.
        IAPBinding.GetAllPendingListPurchases(gameObject.name, "CallbackPendingResult", "CallbackPendingFinish");
    }

    public void CallbackPendingResult(string message)
    {
        listPendings.Enqueue(message);
    }

    bool getPendingFinished = false;
    public void CallbackPendingFinish()
    {
        if (getPendingFinished)
            return;
        getPendingFinished = true;
        ProcessNext();
    }

    void ProcessPendingPurchase(string result)
    {
        Log("ProcessPendingPurchase: " + result);

        // An unparsable result shows a failure message and the chain moves on.
        var userReceipt = Singleton<PurchaseService>.Instance.ParseReceiptObj(result);
        if (userReceipt != null)
        {
            Log(string.Format("UserReceipt(ok): {0}, {1}, {2}", userReceipt.packageCode, userReceipt.transactionId, userReceipt.status));
            Singleton<PurchaseService>.Instance.VerifyPurchase(userReceipt, (receipt, userBuyRubyId) =>
            {
                OnBuySuccess(receipt, userBuyRubyId);
            }, (err, forceRestart) =>
            {
                ProcessNext();
            });
        }
        else
        {
            Log("null userReceipt");
            Message("購入の認証に失敗しました。", null);
            ProcessNext();
        }
    }

    public static void Message(string title, string message, Action onOk = null)
    {
        RequestHelper.ShowMessage(title, message, Localize.Get("OK_BUTTON"), onOk, TextAlign.Mid);
    }

    public static void Message(string message, Action onOk = null)
    {
        // The single-argument form shows the message with an empty title.
        Message(string.Empty, message, onOk);
    }

    public static void Confirm(string message, Action onYes, Action onNo)
    {
        RequestHelper.Confirm(message, TextAlign.Mid, onYes, onNo);
    }

    public static void Log(string log)
    {
        SimpleLog.Log(log);
    }
}
