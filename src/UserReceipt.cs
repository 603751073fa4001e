using JsonFx.Json;
using UnityEngine;

/// <summary>
/// クライアントが保存するレシートデータ
/// 保存せずにサーバーに送信すると
/// サーバーに保存されているレシートデータが上書きされリプレイ攻撃ができてしまう
/// </summary>
[FirstLetterLowercaseAttribute]
public class UserReceipt : UserModel
{
	public UserReceipt(){}

    // クライアント側に入る商品データからコンストラクト
    public UserReceipt(UserIAP userIAP)
    {
        packageCode = userIAP.packageId;
        // A null receipt becomes an empty string so the stored record and the request sent to the
        // server always carry a string.
        receipt = userIAP.receipt != null ? userIAP.receipt : string.Empty;
        originalJson = userIAP.originalJson;
        payload = userIAP.payload;
        transactionId = userIAP.transactionId;
    }

	/// <summary>
	/// 商品ID
	/// </summary>
	public string packageCode { get; internal set; }

	/// <summary>
	/// 状況
	/// </summary>
	public ReceiptStatus status { get; internal set; }

	/// <summary>
	/// レシート
	/// サーバーに送信をする必要がある
	/// </summary>
	public string receipt { get; internal set; }

	/// <summary>
	/// Android Transaction Original Json
	/// </summary>
	public string originalJson { get; internal set; }

	/// <summary>
	/// Android transaction payload
	/// </summary>
	public string payload { get; internal set; }

	/// <summary>
	/// Order OR LineNumber
	/// </summary>
	public string transactionId { get; internal set; }

    /// <summary>
    ///  購入のIDを取得
    /// </summary>
    public string idOfPurchase
    {
        get
        {
            // Purchase entity do different ID for android support 
            if (Application.platform == RuntimePlatform.Android)
            {
                // Android purchases are identified by payload, every other platform by transaction
                // id; both must stay set for a record to match its purchase.
                return this.payload;
            }

            return this.transactionId;
        }
    }

	/// <summary>
	/// 終了しているどうか
	/// </summary>
	public bool IsFinished()
	{
		// Only Fail and Completed are final; every other status still needs handling.
		return status == ReceiptStatus.Fail || status == ReceiptStatus.Completed;
	}
}
