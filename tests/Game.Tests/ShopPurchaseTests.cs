/*
 * Covers two purchase paths. PurchaseService.StartPurchase for "ruby_1" ends in its error callback
 * without paying. IAPManager refuses a second PurchaseProduct while a first one is still pending.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The shop's purchases end unpaid: the billing stand-in sells nothing, and the game's checks stay.
    [Collection("Engine")]
    public class ShopPurchaseTests
    {
        public ShopPurchaseTests() { EngineLoop.Reset(); }

        [Fact]
        public void APurchaseEndsUnpaidWhenTheStoreCannotSell()
        {
            int paid = 0;
            string error = null;
            // This starts as true, so the final assert shows that the error callback set it to
            // false.
            bool forceRestart = true;
            Singleton<PurchaseService>.Instance.StartPurchase("ruby_1", (receipt, id) => paid++, (message, restart) =>
            {
                error = message;
                forceRestart = restart;
            });
            EngineLoop.RunFrames(3);

            Assert.Equal(0, paid);
            Assert.Equal("予期せぬエラーが発生しました。", error);
            Assert.False(forceRestart);
        }

        [Fact]
        public void ASecondPurchaseWhileOneRunsIsRefusedWithTheBusyPackage()
        {
            var iap = IAPManager.Instance;
            // IAPManager.Instance is shared, so its purchasing flag is cleared before the test and
            // again at its end.
            iap.ResetIsPurchasing();
            PurchaseError first = null, second = null;
            int paid = 0;
            iap.PurchaseProduct("ruby_1", data => paid++, e => first = e);
            // The second call is refused at once with a message naming the pending package, while
            // the first call's error callback has not run.
            iap.PurchaseProduct("ruby_2", data => paid++, e => second = e);

            Assert.True(iap.IsPurchasing());
            Assert.Null(first);
            Assert.Equal("Purchasing other package: ruby_1", second.Message);
            Assert.Equal(0, paid);
            iap.ResetIsPurchasing();
        }
    }
}
