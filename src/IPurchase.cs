/*
 * Declares in-app purchase by package id, with success and error callbacks, a purchasing flag that
 * can be reset, and pending purchase processing.
 */
using System;

public interface IPurchase
{
    void PurchaseProduct(string packageId, Action<PurchaseSuccess> onSuccess, Action<PurchaseError> onError);
    bool IsPurchasing();
    void ResetIsPurchasing();
    void ProcessPendingPurchase();
    bool IsProcessPendingSuccess { get; }
    void StopProcessPending();
}
