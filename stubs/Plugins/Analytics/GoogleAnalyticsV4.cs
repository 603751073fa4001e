// Stand-in of the Google Analytics v4 plug-in (GoogleAnalyticsV4 and its hit builders): analytics are
// not sent from here, so every call does nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public string productName;
    public string bundleVersion;
    public string bundleIdentifier;
    public string IOSTrackingCode;
    public string androidTrackingCode;
    public string otherTrackingCode;

    public void LogScreen(string title)
    {
    }

    public void LogException(string exceptionDescription, bool isFatal)
    {
    }

    public void LogEvent(EventHitBuilder builder)
    {
    }

    public void LogTiming(TimingHitBuilder builder)
    {
    }

    public void LogTransaction(TransactionHitBuilder builder)
    {
    }

    public void LogItem(ItemHitBuilder builder)
    {
    }

    /// <summary>
    /// The plug-in sets the field on its tracker for every later hit; here the value is dropped.
    /// </summary>
    public void SetOnTracker(Field fieldName, object value)
    {
    }
}

public class Field
{
    private readonly string _parameter;

    public Field(string parameter)
    {
        _parameter = parameter;
    }

    public override string ToString()
    {
        return _parameter;
    }
}

public static class Fields
{
    public static readonly Field USER_ID = new Field("&uid");
    public static readonly Field CUSTOM_DIMENSION = new Field("&cd");
}

/// <summary>
/// The plug-in's hit builders keep each value set here for the hit they go on to build and can give
/// it back; these keep none, so nothing set on them can be read again.
/// </summary>
public abstract class HitBuilder<T> where T : HitBuilder<T>
{
    public T SetCustomDimension(int dimensionNumber, string value)
    {
        return (T)this;
    }

    public T SetCustomMetric(int metricNumber, string value)
    {
        return (T)this;
    }
}

public class EventHitBuilder : HitBuilder<EventHitBuilder>
{
    public EventHitBuilder SetEventCategory(string eventCategory) { return this; }
    public EventHitBuilder SetEventAction(string eventAction) { return this; }
    public EventHitBuilder SetEventLabel(string eventLabel) { return this; }
    public EventHitBuilder SetEventValue(long eventValue) { return this; }
}

public class TimingHitBuilder : HitBuilder<TimingHitBuilder>
{
    public TimingHitBuilder SetTimingCategory(string timingCategory) { return this; }
    public TimingHitBuilder SetTimingInterval(long timingInterval) { return this; }
    public TimingHitBuilder SetTimingName(string timingName) { return this; }
    public TimingHitBuilder SetTimingLabel(string timingLabel) { return this; }
}

public class TransactionHitBuilder : HitBuilder<TransactionHitBuilder>
{
    public TransactionHitBuilder SetTransactionID(string transactionID) { return this; }
    public TransactionHitBuilder SetAffiliation(string affiliation) { return this; }
    public TransactionHitBuilder SetRevenue(double revenue) { return this; }
    public TransactionHitBuilder SetTax(double tax) { return this; }
    public TransactionHitBuilder SetShipping(double shipping) { return this; }
    public TransactionHitBuilder SetCurrencyCode(string currencyCode) { return this; }
}

public class ItemHitBuilder : HitBuilder<ItemHitBuilder>
{
    public ItemHitBuilder SetTransactionID(string transactionID) { return this; }
    public ItemHitBuilder SetName(string name) { return this; }
    public ItemHitBuilder SetSKU(string sku) { return this; }
    public ItemHitBuilder SetCategory(string category) { return this; }
    public ItemHitBuilder SetPrice(double price) { return this; }
    public ItemHitBuilder SetQuantity(long quantity) { return this; }
    public ItemHitBuilder SetCurrencyCode(string currencyCode) { return this; }
}
