// Stand-in of the native billing plug-in (IAPBinding): billing is not to be had here, so it answers
// unpaid. CanMakePurchase is false, a purchase fails, a consume fails and there are no pending
// purchases. Like the native side, it answers by sending a message to the named GameObject, on a
// later frame. The failure code is Google Play's BILLING_UNAVAILABLE (3).
using System.Collections.Generic;
using UnityEngine;

public static class IAPBinding
{
    private const string BillingUnavailable = "3";

    public static void SetupInappBilling(string gameObjectName, string callbackMethod)
    {
    }

    public static bool CanMakePurchase()
    {
        return false;
    }

    public static void PurchaseProduct(string productId, string payload, string gameObjectName, string successMethod, string failedMethod)
    {
        NativeMessages.Send(gameObjectName, failedMethod, BillingUnavailable);
    }

    public static void PurchaseProduct(string productId, string gameObjectName, string successMethod, string failedMethod)
    {
        NativeMessages.Send(gameObjectName, failedMethod, BillingUnavailable);
    }

    /// <summary>Answers "id_code"; only codes 0 and 8 would be a done consume.</summary>
    public static void ConsumePurchase(string idOfPurchase, string originalJson, string receipt, string gameObjectName, string callbackMethod)
    {
        NativeMessages.Send(gameObjectName, callbackMethod, idOfPurchase + "_" + BillingUnavailable);
    }

    public static void FinishCurrentTransaction(string transactionId)
    {
    }

    public static void RefreshReceipt()
    {
    }

    /// <summary>No pending purchase: only the finish message is sent.</summary>
    public static void GetAllPendingListPurchases(string gameObjectName, string resultMethod, string finishMethod)
    {
        NativeMessages.Send(gameObjectName, finishMethod, null);
    }
}

/// <summary>Delivers the native plug-ins' messages to GameObjects by name, from the frame after they were sent.</summary>
public class NativeMessages : MonoBehaviour
{
    private struct Message
    {
        public int Frame;
        public string Target;
        public string Method;
        public string Value;
    }

    private static NativeMessages _instance;
    private readonly List<Message> _queue = new List<Message>();

    public static void Send(string gameObjectName, string method, string value)
    {
        if (_instance == null)
        {
            var go = new GameObject("[NativeMessages]");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<NativeMessages>();
        }
        _instance._queue.Add(new Message { Frame = Time.frameCount, Target = gameObjectName, Method = method, Value = value });
    }

    private void Update()
    {
        foreach (Message message in _queue.ToArray())
        {
            if (message.Frame >= Time.frameCount)
            {
                continue;
            }
            _queue.Remove(message);
            GameObject target = GameObject.Find(message.Target);
            if (target != null)
            {
                target.SendMessage(message.Method, message.Value, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
