using System;
using System.Collections.Generic;
using UnityEngine;

public partial class AppsFlyerTracking
{
#if UNITY_IOS && !UNITY_EDITOR
    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void appsFlyerSetCurrencyCode (string eventName);
 
    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void appsFlyerSetCustomerUserId (string customerUserId);
 
    [System.Runtime.InteropServices.DllImport ("__Internal")]
    private static extern void appsFlyerTrackEvent (string eventName, string eventValues);
 
#endif

    public static string _cacheMediasource = null;
    public static string _cacheCampaign;
    
    public static void AppsFlyerSetCustomerUserId(string customerUserId)
    {
        #if UNITY_IOS && !UNITY_EDITOR
		appsFlyerSetCustomerUserId(customerUserId);
#endif

        AndroidInterface.Instance.SetCustomerIdToAppsFlyer(customerUserId);
    }

    public static void AppsFlyerTrackEventWithUserId(string eventName, string userId)
    {
        Dictionary<string, object> values = new Dictionary<string, object>();
        values.Add(TrackingKeys.CONTENT_ID, userId);
        AppsFlyerTrackEvent(eventName, MiniJSON.Json.Serialize(values));
    }
    
    /// <summary>
    /// Reports a join of a partner's CRM campaign: an event named by the campaign's code, with the user.
    /// </summary>
    public static void JoinCRMEvent(string userId, string campaignCode)
    {
        AppsFlyerTrackEventWithUserId(campaignCode, userId);
    }

    public static void AppsFlyerTrackEvent(string eventName, Dictionary<string, object> values)
    {
        AppsFlyerTrackEvent(eventName, MiniJSON.Json.Serialize(values));
    }

    private static void AppsFlyerTrackEvent(string eventName, string eventValues)
    {
#if UNITY_IOS && !UNITY_EDITOR
			appsFlyerTrackEvent (eventName, eventValues);
#endif
        AndroidInterface.Instance.TrackAppsFlyer(eventName, eventValues);
    }
    
    public static string MediaSource()
    {
        if (String.IsNullOrEmpty(_cacheMediasource))
        {
            _cacheMediasource = AndroidInterface.Instance.GetMediaSourceAFL();
        }
        return _cacheMediasource;
    }
    public static string Campaign()
    {
        if (String.IsNullOrEmpty(_cacheCampaign))
        {
            _cacheCampaign = AndroidInterface.Instance.GetCampaignAFL();
        }
        return _cacheCampaign;
    }
}

public class TrackingKeys
{
    #region 	Event Name

    public const string Register = "Register";
    public const string CompleteTutorial = "Complete tutorial";
    public const string CompleteNewbieQuest = "Complete newbie quest";
    #endregion

    #region 	Event

    public const string COMPLETE_REGISTRATION = "af_complete_registration";
    public const string TUTORIAL_COMPLETION = "af_tutorial_completion";
    public const string INITIATED_CHECKOUT = "af_initiated_checkout";
    public const string PURCHASE = "af_purchase";
    public const string RATE = "af_rate";
    public const string SEARCH = "af_search";
    public const string SPENT_CREDIT = "af_spent_credits";
    public const string ACHIEVEMENT_UNLOCKED = "af_achievement_unlocked";
    public const string CONTENT_VIEW = "af_content_view";
    public const string TRAVEL_BOOKING = "af_travel_booking";
    public const string SHARE = "af_share";
    public const string INVITE = "af_invite";
    public const string LOGIN = "af_login";
    public const string RE_ENGAGE = "af_re_engage";
    public const string UPDATE = "af_update";
    public const string CLASS = "af_class";
    public const string EVENT_START = "af_event_start";
    public const string IDFA = "af_idfa";
    public const string EVENT_END = "af_event_end";
    public const string LATITUDE = "af_lat";
    public const string LONGTITUDE = "af_long";
    public const string CUSTOMER_USER_ID = "af_customer_user_id";
    public const string VALIDATED = "af_validated";

    #endregion

    #region 	Key Event

    public const string REVENUE = "af_revenue";
    public const string RECEIPT_ID = "af_receipt_id";
    public const string CONTENT_ID = "af_content_id";
    public const string CURRENCY = "af_currency";
    public const string EVENT_NAME = "af_event_name";
    public const string EVENT_STATUS = "af_event_status";

    #endregion
}
