/*
 * Holds a purchase's receipt and user IAP id with one success and one error callback, reporting
 * the outcome through whichever of CallSuccess or CallError runs and dropping the other callback.
 */
using System;

/// <summary>
/// The purchase being consumed, with the callbacks that get its outcome.
/// </summary>
public class PurchaseData
{
    private Action<PurchaseSuccess> _onSuccess;
    private Action<PurchaseError> _onError;

    public UserReceipt Receipt { get; set; }
    public long UserIapId { get; set; }

    public void SetOnSuccess(Action<PurchaseSuccess> onSuccess)
    {
        _onSuccess = onSuccess;
    }

    public void SetOnError(Action<PurchaseError> onError)
    {
        _onError = onError;
    }

    public void CallSuccess()
    {
        ActionUtil.ExecuteOnce(ref _onSuccess, new PurchaseSuccess { Receipt = Receipt, UserIapId = UserIapId });
        // Drops the error callback, so a later CallError has none to run.
        _onError = null;
    }

    public void CallError(string message)
    {
        ActionUtil.ExecuteOnce(ref _onError, new PurchaseError { Message = message });
        _onSuccess = null;
    }
}
