/*
 * Drives an in-app purchase to its grant: fetch a payload on Android, launch the native store,
 * parse the returned receipt, verify it with the server with retries, consume or finish the
 * transaction, then report through the static CurrentContext. The native IAPBinding calls back
 * into this object by method name, so the public Callback methods must keep the names held in the
 * constants. Each entry point replaces CurrentContext, so only one purchase can be tracked at a
 * time.
 */
using System;
using System.Text;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;
using Pathfinding.Serialization.JsonFx;
using UnityEngine.EventSystems;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class PurchaseService : Singleton<PurchaseService>
{
	/// <summary>
	/// Counts retries after the first attempt; with 3, at most four verify requests are sent before
	/// failing.
	/// </summary>
	public const int MAX_RETRY_TIMES = 3;
	public const string ForceRestartSTR = "購入されて正常に付与されていなかった羅生石が付与されました。\n一度タイトル画面に戻ってから、ホーム画面にてご確認ください。";
	public const string VerifyFailedSTR = "購入に失敗しました。";
	public const string EmptyReceiptSTR = "購入の認証に失敗しました。";
	public const string PurchaseFailedSTR = "購入処理が失敗しました。";
	public const string CanNotConsumeSTR = "購入処理が完了していません。";
	/// <summary>
	/// Method names handed to the native layer with this GameObject's name; they must match the
	/// callback methods below.
	/// </summary>
	public const string CALLBACK_PURCHASE_SUCCESS = "CallbackPurchaseSuccess";
	public const string CALLBACK_PURCHASE_FAILED = "CallbackPurchaseFailed";
	public const string CALLBACK_CONSUME = "CallbackConsume";
	/// <summary>
	/// Static so that native callbacks, which carry no context, reach the active purchase.
	/// </summary>
	public static PurchaseContext CurrentContext = PurchaseContext.Empty;

	#region IAP

	public void Success()
	{
		if (CurrentContext != null)
		{
			CurrentContext.Success();
		}
		else
		{
			Log("Success: Null CurrentContext");
		}
	}
	public void Failed(string message, bool forceRestart)
	{
		if (CurrentContext != null)
		{
			CurrentContext.Failed(message, forceRestart);
		}
		else
		{
			Log("Failed: Null CurrentContext");
		}
	}

	/// <summary>
	/// The context is replaced first, so a payload error or any later native callback reports to
	/// these callbacks.
	/// </summary>
	public void StartPurchase(string packageCode, Action<UserReceipt, long> successMethod, Action<string, bool> errorMethod)
	{
		Log("Start Purchase: " + packageCode);
		CurrentContext = new PurchaseContext(successMethod, errorMethod);
		RequestPayload(packageCode, (string payload) =>
		{
			Log("Request Payload Done: " + payload);
			LaunchIAP(packageCode, payload);
		}, (StatusCode code) =>
		{
			Log("can not get payload");
			Failed(ApiTranslator.TranslateStatus(code), false);
			Log(ApiTranslator.TranslateStatus(code));
		});
	}

	/// <summary>
	/// Only Android asks the server for a payload; other platforms call onSuccess at once with an
	/// empty string.
	/// </summary>
	public void RequestPayload(string packageCode, Action<string> onSuccess, Action<StatusCode> onError)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			var get = new GetPayloadRequest
			{
				packageCode = packageCode
			};
			get.Request<GetPayloadResponse>(res =>
			{
				if (onSuccess != null)
				{
					onSuccess(res.payload);
				}
			}, code =>
			{
				Log("Can not get payload: " + code);
				onError(code);
			});
		}
		else
		{
			onSuccess(string.Empty);
		}
	}

	public void LaunchIAP(string packageCode, string payload)
	{
		if (!IAPBinding.CanMakePurchase())
		{
			Log("Can Not Make Purchase");
			Failed("予期せぬエラーが発生しました。", false);
			return;
		}
		// Android needs the server payload; an empty one fails without a forced restart.
		if (Application.platform == RuntimePlatform.Android && string.IsNullOrEmpty(payload))
		{
			Log("Android: Empty Payload");
			Failed("無効なパラメーターです。", false);
			return;
		}
		Log("OK => Purchase Product");
		if (Application.platform == RuntimePlatform.Android)
		{
			IAPBinding.PurchaseProduct(packageCode, payload, this.gameObject.name, CALLBACK_PURCHASE_SUCCESS, CALLBACK_PURCHASE_FAILED);
		}
		else
		{
			IAPBinding.PurchaseProduct(packageCode, this.gameObject.name, CALLBACK_PURCHASE_SUCCESS, CALLBACK_PURCHASE_FAILED);
		}
	}

	/// <summary>
	/// Expects an underscore-joined string. On Android the parts are base64 JSON, payload, package
	/// code and the value stored as receipt; e.g. "eyJ9_pl_pkgA_sig" gives payload "pl",
	/// packageCode "pkgA", receipt "sig". On iOS they are receipt, transaction id and package code.
	/// Standard base64 has no underscore, so the first part splits cleanly.
	/// </summary>
	public UserReceipt ParseReceiptObj(object result)
	{
		Log("ParseReceiptObj");
		string rcptStr = result as string;
		string[] split = rcptStr.Split('_');
		string originalJson = string.Empty;
		string payload = string.Empty;
		string transactionId = string.Empty;
		string packageCode = string.Empty;
		string receipt = string.Empty;
		if (Application.platform == RuntimePlatform.Android)
		{
			string jsonStringBase64 = split[0];
			byte[] data = Convert.FromBase64String(jsonStringBase64);
			originalJson = Encoding.UTF8.GetString(data);
			payload = split[1];
			packageCode = split[2];
			receipt = split[3];
		}
		else
		{
			receipt = split[0];
			transactionId = split[1];
			packageCode = split[2];
		}

		UserReceipt userReceipt = new UserReceipt
		{
			Id = TimeHelper.CurrentTimeStamp(),
			packageCode = packageCode,
			status = ReceiptStatus.New,
			receipt = receipt,
			payload = payload,
			originalJson = originalJson,
			transactionId = transactionId
		};
		return userReceipt;
	}

	/// <summary>
	/// Re-verifies a stored receipt under new callbacks; the buy id stays 0 until the server
	/// returns one.
	/// </summary>
	public void VerifyPurchase(UserReceipt userReceipt, Action<UserReceipt, long> successMethod, Action<string, bool> errorMethod)
	{
		CurrentContext = new PurchaseContext(successMethod, errorMethod);
		CurrentContext.userReceipt = userReceipt;
		CurrentContext.userBuyRubyId = 0;
		VerifyPurchase(userReceipt);
	}

	public void VerifyPurchase(UserReceipt ur)
	{
		Log("VerifyPurchase");
		int countRetryTimes = 0;

		// The two lambdas call each other, so both are declared with placeholders and then
		// reassigned; they capture the variables, so each sees the final version.
		Action<UserReceipt> actionVerify = (userReceipt) => { };
		Action<UserReceipt> actionRetry = (userReceipt) => { };

		actionRetry = (userReceipt) =>
		{
			countRetryTimes++;
			Log("retryTimes = " + countRetryTimes);
			if (countRetryTimes <= MAX_RETRY_TIMES)
			{
				Log("RefreshReceipt and retry");
				// Refreshes the store receipt, then waits one second and verifies the same
				// UserReceipt again.
				IAPBinding.RefreshReceipt();

				Runner.Delay(1f, () => { actionVerify(userReceipt); });
			}
			else
			{
				ConsumePurchase(VerifyStatus.VerifyFail, userReceipt);
			}
		};

		actionVerify = (userReceipt) =>
		{
			VerifyPurchaseRequest verify = new VerifyPurchaseRequest();
			verify.transactionId = userReceipt.transactionId;
			verify.packageCode = userReceipt.packageCode;
			// iOS sends the store receipt; Android sends the stored receipt as the signature along
			// with the decoded JSON; other platforms send neither.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				verify.receipt = userReceipt.receipt;
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				verify.signature = userReceipt.receipt;
				verify.originalJson = userReceipt.originalJson;
			}

			Log(string.Format("VerifyPurchase, request: {0}, {1}", verify.packageCode, verify.transactionId));

			verify.Request<VerifyPurchaseResponse>((res) =>
			{
				Log("verify (success): " + JsonWriter.Serialize(res));
				// Saved on the context so Success can hand the server's buy id to the caller.
				CurrentContext.userBuyRubyId = res.userBuyRubyId;
				ConsumePurchase(VerifyStatus.VerifyDone, userReceipt);
			}, (code) =>
			{
				Log("verify (failed): " + code);
				// Only these two codes are retried; any other code fails at once.
				if(code == StatusCode.PURCHASE_IN_APP_EMPTY || code == StatusCode.PURCHASE_CAN_NOT_CONNECT_APPLE)
				{
					actionRetry(userReceipt);
				}
				else
				{
					// verify failed. (ex: receipt-data-not-found (21002), receipt-data-malformed (21000),authentication-failed (21004), not-purchased-over-subscription (21006), bad-app-group (21010), test-receipts-not-allowed (100001))
					ConsumePurchase(VerifyStatus.VerifyFail, userReceipt);
				}
			});
		};

		actionVerify(ur);
	}

	/// <summary>
	/// Only VerifyDone consumes; any other status fails with a forced restart. Android reports
	/// later through CallbackConsume, while other platforms finish the transaction and invoke
	/// CallbackConsume at once with idOfPurchase plus "_0", which it accepts as success.
	/// </summary>
	public void ConsumePurchase(VerifyStatus status, UserReceipt userReceipt)
	{
		Log("ConsumePurchase: " + status);
		if (status == VerifyStatus.VerifyDone)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				Log("ConsumeNative: " + userReceipt.idOfPurchase + "->" + userReceipt.originalJson);
				IAPBinding.ConsumePurchase(userReceipt.idOfPurchase, userReceipt.originalJson, userReceipt.receipt, this.gameObject.name, CALLBACK_CONSUME);
			}
			else
			{
				IAPBinding.FinishCurrentTransaction(userReceipt.transactionId);
				SendMessage(CALLBACK_CONSUME, userReceipt.idOfPurchase + "_" + 0);
			}
		}
		else
		{
			Failed(VerifyFailedSTR, true);
		}
	}

	/// <summary>
	/// Completes a purchase recorded as a UserIAP without verifying it: the receipt built from it
	/// and userIAP.Id go on a new context, then consumption proceeds as on the verified path.
	/// </summary>
	public void ConsumePurchase(UserIAP userIAP, Action<UserReceipt, long> successMethod, Action<string, bool> errorMethod)
	{
		Log(string.Format("ConsumePurchase(userIAP) : {0}, {1}, {2}, {3}, {4}", userIAP.Id, userIAP.packageId, userIAP.transactionId, userIAP.verified, userIAP.completed));
		UserReceipt userReceipt = new UserReceipt(userIAP);
		CurrentContext = new PurchaseContext(successMethod, errorMethod);
		CurrentContext.userReceipt = userReceipt;
		CurrentContext.userBuyRubyId = userIAP.Id;
		if (Application.platform == RuntimePlatform.Android)
		{
			IAPBinding.ConsumePurchase(userReceipt.idOfPurchase, userReceipt.originalJson, userReceipt.receipt, this.gameObject.name, CALLBACK_CONSUME);
		}
		else
		{
			IAPBinding.FinishCurrentTransaction(userReceipt.transactionId);
			SendMessage(CALLBACK_CONSUME, userReceipt.idOfPurchase + "_" + 0);
		}
	}

	public void CallbackPurchaseSuccess(object result)
	{
		Log("Callback Purchase Success");
		UserReceipt userReceipt = ParseReceiptObj(result);
		if (userReceipt == null)
		{
			Log("null userReceipt");
			Failed(EmptyReceiptSTR, true);
			return;
		}

		Log(string.Format("UserReceipt(ok): {0}, {1}, {2}", userReceipt.packageCode, userReceipt.transactionId, userReceipt.status));

		// The receipt goes on the context opened by StartPurchase so Success can report it later.
		CurrentContext.userReceipt = userReceipt;
		VerifyPurchase(userReceipt);
	}

	public void CallbackPurchaseFailed(object result)
	{
		Log("CallbackPurchaseFailed: " + result);
		// SKErrorPaymentCancelled returns without invoking any callback; "-1005" and "User
		// canceled" fail without restart; everything else, including null, fails with a forced
		// restart.
		string message = result != null ? result.ToString() : string.Empty;
		// user cancel
		if (message.Equals("SKErrorPaymentCancelled"))
		{
			return;
		}

		if (message.Equals("-1005") || message.Equals("User canceled"))
		{
			Failed(PurchaseFailedSTR, false);
			return;
		}

		Failed(PurchaseFailedSTR, true);
	}

	// Format: ConsumeUUID_{0: OK}_
	public void CallbackConsume(string message)
	{
		// Accepts only a message starting with the current receipt's idOfPurchase and an
		// underscore; the second underscore-separated token is the result code. With idOfPurchase
		// "abc", "abc_0" or "abc_8" succeed and "abc_3" fails.
		Log("CallbackConsume: " + message);
		if (string.IsNullOrEmpty(message))
		{
			Failed(CanNotConsumeSTR, true);
			return;
		}

		if (CurrentContext == null || CurrentContext.userReceipt == null)
		{
			Failed(CanNotConsumeSTR, true);
			return;
		}
		string start = CurrentContext.userReceipt.idOfPurchase + "_";
		if (!message.StartsWith(start, StringComparison.Ordinal))
		{
			Failed(CanNotConsumeSTR, true);
			return;
		}

		string[] split = message.Split('_');
		if (split.Length < 2)
		{
			Log("CallbackConsume: split message failed");
			Failed(CanNotConsumeSTR, true);
			return;
		}
		string purchaseCode = split[1];
		Log("CallbackConsume, code = " + purchaseCode);
		if (purchaseCode.Equals("0") || purchaseCode.Equals("8"))
		{
			Log("CallbackConsume: OK");
			Success();
		}
		else
		{
			Log("CallbackConsume: Failed");
			Failed(CanNotConsumeSTR, true);
		}
	}

	/// <summary>
	/// Writes each message to both SimpleLog and the Unity console.
	/// </summary>
	public static void Log(string message)
	{
		SimpleLog.Log(message);
		Debug.Log(message);
	}

	#endregion
}
