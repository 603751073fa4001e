/*
 * Wraps a Google Analytics V4 tracker in a lazily created singleton and turns game actions into
 * analytics hits. Screen views come in through OpenLayerHandler, which takes a name from the
 * layer's view model type, remaps it through two lookup tables, and passes it to LogScreen.
 * LogScreen skips a name equal to the shared static LastScreen and also sends a ScreenViewRequest.
 * Economy, tutorial, timing, transaction and item methods each fill a hit builder, copy any custom
 * dimensions and metrics onto it, and hand it to the tracker. LogTutorialScreen stores a start
 * time in GADataService that LogTutorialEventEnd later reads to compute a duration, so a step's
 * screen must be logged before its end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class GoogleAnalyticHelper : MonoBehaviour {
	private const string PrefabGAv4 = "GAv4";

	private const string adrTrackingCode = "UA-XXXXXXXX-5";

	private const string iosTrackingCode = "UA-XXXXXXXX-6";

	private const string otherTrackingCode = "UA-XXXXXXXX-3";

	private const string FormatEvent = "[GA] <color=red>Event</color>: Category: {0}, Action: <color=blue>{1}</color>, Label: <color=green>{2}</color>, Value: {3}";

	private const string FormatTiming = "[GA] <color=#9b008e>Timing</color>: Category: {0}, Name: <color=blue>{1}</color>, Time: {2}, Label: <color=green>{3}</color>";

	//================================
	//    Properties
	//================================
	private static GoogleAnalyticHelper _instance;
	/// <summary>
	/// Maps a view-model name to the screen name to log instead. A null value, as for EquippedHero,
	/// suppresses the screen entirely, because OpenLayerHandler only logs non-empty names.
	/// </summary>
	private Dictionary<string, string> SpecialScreens = new Dictionary<string, string>
	{
		{"Z510","ShowRoom"},
		{"GachaResult","GachaConfirm"},
		{"EquippedHero",null}
	};
	/// <summary>
	/// Static and shared by all callers; LogScreen compares against it so that only consecutive
	/// repeats are dropped.
	/// </summary>
	public static string LastScreen;

	/// <summary>
	/// While a tutorial is running, these screen names are logged as the tutorial value's name.
	/// LogTutorialScreen skips LogScreen for values listed here.
	/// </summary>
	public static Dictionary<string, GADefine.TutorialValues> SpecialTutorialScreens = new Dictionary<string, GADefine.TutorialValues>{
		{"GachaResult",GADefine.TutorialValues.SummonScreen},{"HeroDeck",GADefine.TutorialValues.HeroDeckScreen}, {"AdventureMap", GADefine.TutorialValues.FirstMission}
	};

	//================================
	//    Method
	//================================

	public static GoogleAnalyticHelper Instance
	{
		get
		{
			// The first access builds the helper, so every later call shares one tracker and one
			// LastScreen.
			if (_instance == null)
				_instance = CreateInstance();

			return _instance;
		}
	}

	public GoogleAnalyticsV4 googleAnalytic;

	private static GoogleAnalyticHelper CreateInstance()
	{
		// DontDestroyOnLoad keeps the helper, and its registered callback target, alive across
		// scene loads.
		GameObject gaLv2 = new GameObject("[GoogleAnalytic]_Intro");
		GameObject.DontDestroyOnLoad(gaLv2);
		// If no "GAv4" resource exists, the cast yields null and the GetComponent call below
		// throws.
		GameObject gameObjectPrefabsGAv4 = Resources.Load(PrefabGAv4) as GameObject;
		GoogleAnalyticHelper gaHelper = gaLv2.AddComponent<GoogleAnalyticHelper>();
		gaHelper.googleAnalytic = gameObjectPrefabsGAv4.GetComponent<GoogleAnalyticsV4>();
		// Init must run after googleAnalytic is assigned, because it writes straight into that
		// component.
		gaHelper.Init();
		return gaHelper;
	}

	private void Init()
    {
        googleAnalytic.productName = Application.productName;
        googleAnalytic.bundleVersion = Application.version;
        googleAnalytic.bundleIdentifier = Application.bundleIdentifier;
        googleAnalytic.IOSTrackingCode = iosTrackingCode;
        googleAnalytic.androidTrackingCode = adrTrackingCode;
        googleAnalytic.otherTrackingCode = otherTrackingCode;
		// The callback target is named by this GameObject's name and the method name
		// "LogException", so renaming either breaks that link.
		AndroidInterface.Instance.SetLogExceptionCallback(gameObject.name,"LogException");
	}

	/// <summary>
	/// Example: a HeroDeckViewModel layer gives "HeroDeck". During a tutorial it is logged as
	/// "HeroDeckScreen" with no underscore conversion. Otherwise it is logged as
	/// CamelToUnderScore("HeroDeck").
	/// </summary>
	public void OpenLayerHandler(LayerViewModel com)
	{
		// System layers are never logged as screens.
		if (com.Type == LayerType.System)
			return;
		var camelName = GetViewModelName(com);
		if (SpecialScreens.ContainsKey(camelName))
		{
			camelName = SpecialScreens[camelName];
		}
		// The null check matters because SpecialScreens can map a name to null, and
		// ContainsKey(null) throws ArgumentNullException.
		if (camelName != null && Service<TutorialService>.Instance.IsRunningTutorial() && SpecialTutorialScreens.ContainsKey(camelName))
		{
			camelName = SpecialTutorialScreens[camelName].ToString();
			if (!string.IsNullOrEmpty(camelName))
			{
				GoogleAnalyticHelper.Instance.LogScreen(camelName);
				return;
			}
		}

		// The name is empty when GetViewModelName found neither a content type nor a content
		// model, so nothing is logged.
		if (!string.IsNullOrEmpty(camelName))
		{
			camelName = camelName.CamelToUnderScore();
			GoogleAnalyticHelper.Instance.LogScreen(camelName);
		}
		
	}

	private string GetViewModelName(LayerViewModel com)
	{
		// ContentType takes precedence over the runtime type of ContentModel. Replace strips every
		// occurrence of "ViewModel", not only a suffix.
		if (com.ContentType != null)
		{
			return com.ContentType.Name.Replace("ViewModel",string.Empty);
		}
		else if (com.ContentModel != null)
		{
			return com.ContentModel.GetType().Name.Replace("ViewModel", string.Empty);
		}
		return string.Empty;
	}

    public void LogScreen(string screen)
    {
        // A null screen throws here. Before the first log LastScreen is null, so the first name
        // always passes.
        if (screen.Equals(LastScreen))
            return;
        LastScreen = screen;
		googleAnalytic.LogScreen(screen);
		// Besides the tracker, the upper-cased name is sent once to the game's own server request,
		// without retry.
		ScreenViewRequest request = new ScreenViewRequest()
		{
			ScreenName = screen.ToUpper()
		};
		request.RequestWithoutRetry();
	}

	public void LogScreenTutorial(FirstTutorialScreen screen)
	{
		// Logs first-tutorial screens only until the PlayerPrefs-backed finish flag is set.
		if (!Service<TutorialService>.Instance.IsFinishTutorialPlayerPrefs)
		{
			LogScreen(screen.ToString());
		}
	}

	public void LogException(string desc)
	{
        // The tracker call goes through ThreadHelper.RunOnMainThread, so the method can be called
        // from whatever thread the exception callback arrives on.
        ThreadHelper.RunOnMainThread(() => {
            googleAnalytic.LogException(desc, false);
        }, 0);
		
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long eventValue, IDictionary<int, string> customDimensions = null, IDictionary<int, string> customMetrics = null)
	{
		// Builds the debug string before sending. When GA_DEBUG is undefined the whole call,
		// including string.Format, is compiled out.
		DebugLog(string.Format(FormatEvent, eventCategory, eventAction, eventLabel, eventValue));
		EventHitBuilder eventBuilder = new EventHitBuilder()
											.SetEventCategory(eventCategory)
											.SetEventAction(eventAction)
											.SetEventLabel(eventLabel)
											.SetEventValue(eventValue);
		// Each dictionary key is used as the dimension or metric index; a null dictionary adds
		// nothing.
		if (customDimensions != null)
			foreach (KeyValuePair<int, string> pair in customDimensions)
				eventBuilder.SetCustomDimension(pair.Key, pair.Value);

		if (customMetrics != null)
			foreach (KeyValuePair<int, string> pair in customMetrics)
				eventBuilder.SetCustomMetric(pair.Key, pair.Value);

		googleAnalytic.LogEvent(eventBuilder);

	}

	/// <summary>
	/// Example: add = -3, total = 10 sends SINK / Hero_5S with value 3 and metric 5 = "10". add = 0
	/// sends nothing. LogHero6 and LogRainbow follow the same pattern with metrics 4 and 6.
	/// </summary>
	public void LogHero5(string label, int add, int total)
	{
		if (add > 0)
		{
			LogEvent("SOURCE", "Hero_5S", label, Mathf.Abs(add), null, new Dictionary<int, string>() { { 5, total.ToString() } });
		}
		else if (add < 0)
		{
			LogEvent("SINK", "Hero_5S", label, Mathf.Abs(add), null, new Dictionary<int, string>() { { 5, total.ToString() } });
		}
	}

	public void LogHero6(string label, int add, int total)
	{
		if (add > 0)
		{
			LogEvent("SOURCE", "Hero_6S", label, Mathf.Abs(add), null, new Dictionary<int, string>() { { 4, total.ToString() } });
		}
		else if (add < 0)
		{
			LogEvent("SINK", "Hero_6S", label, Mathf.Abs(add), null, new Dictionary<int, string>() { { 4, total.ToString() } });
		}
	}

	public void LogRainbow(string label, int add, int total)
    {
        if (add > 0)
        {
            LogEvent("SOURCE", "Rainbow", label, Mathf.Abs(add), null, new Dictionary<int, string>() { { 6, total.ToString() } });
        }
        else if (add < 0)
        {
            LogEvent("SINK", "Rainbow", label, Mathf.Abs(add), null, new Dictionary<int, string>() { { 6, total.ToString() } });
        }
    }

	/// <summary>
	/// Unlike the hero methods, the ruby and gold methods pick the category from the method itself
	/// and pass the amount unchanged, with no sign check.
	/// </summary>
	public void LogSourceRuby(string label, int add, int totalBought, int totalFree)
	{
		LogEvent("SOURCE", "Ruby Change", label, add, null, new Dictionary<int, string>(){{1, totalBought.ToString()},{2, totalFree.ToString()}});
	}

	public void LogSinkRuby(string label, int sub, int totalBought, int totalFree)
	{
		LogEvent("SINK", "Ruby Change", label, sub,null, new Dictionary<int, string>() { { 1, totalBought.ToString() }, { 2, totalFree.ToString() } });
	}

	public void LogSourceGold(string label, int add, int total)
	{
		LogEvent("SOURCE", "Gold Change", label, add, null, new Dictionary<int, string>() { { 3, total.ToString() } });
	}

	public void LogSinkGold(string label, int sub, int total)
	{
		LogEvent("SINK", "Gold Change", label, sub, null, new Dictionary<int, string>() { { 3, total.ToString() } });
	}

	public void LogSignUp()
	{
		// The label carries the current timestamp, so each sign-up gets a distinct label.
		LogEvent("GAME_EVENT", "SIGN UP", TimeHelper.CurrentTimeStamp().ToString(), 0);
	}

	public void LogLogIn(int totalLogin)
	{
		LogEvent("GAME_EVENT", "LOGIN", totalLogin.ToString(), 0);
	}

	public void LogTutorialEvent(GADefine.TutorialValues tutorial)
	{
		LogEvent("PROGRESSION", "Tutorial Step Complete", tutorial.ToString(),0);
	}

	private void LogTutorialEventStart(GADefine.TutorialValues tutorial)
	{
		// Start and end share the action "Tutorial Step Complete" and differ only by the "_START"
		// or "_END" suffix on the label.
		LogEvent("PROGRESSION", "Tutorial Step Complete", string.Format("{0}_START", tutorial), 0);
	}

	public void LogTutorialEventEnd(GADefine.TutorialValues tutorial)
	{
		LogEvent("PROGRESSION", "Tutorial Step Complete", string.Format("{0}_END",tutorial), 0);
		// Duration is now minus the start time stored by LogTutorialScreen. Example: a start of
		// 1000 and a current time of 1045 give a timing of 45, in TimeHelper's units.
		long time = TimeHelper.CurrentTimeStamp() - Service<GADataService>.Instance.GetStartTime(tutorial);
		LogTiming("Time to Complete Tutorial","Complete tutorial", time,tutorial.ToString());
	}

	public void LogTutorialScreen(GADefine.TutorialValues tutorial)
	{
		// Values listed in SpecialTutorialScreens are skipped here, since OpenLayerHandler already
		// logs those screens under the same name.
		if (!SpecialTutorialScreens.ContainsValue(tutorial))
		{
			LogScreen(tutorial.ToString());
		}
		// MergeScreen gets no start event, yet its start time is still recorded below for a later
		// end.
		if (tutorial != GADefine.TutorialValues.MergeScreen)
		{
			LogTutorialEventStart(tutorial);
		}
		Service<GADataService>.Instance.SetStartTime(tutorial, TimeHelper.CurrentTimeStamp());
	}

	public void LogTiming(string timingCategory, string timingName, long timingValue, string timingLabel = "",IDictionary<int, string> customDimensions = null, IDictionary<int, string> customMetrics = null)
	{
		DebugLog(string.Format(FormatTiming, timingCategory, timingName, timingValue, timingLabel));
		// A timing label defaults to an empty string, so the builder always gets a non-null label.
		TimingHitBuilder timingBuilder = new TimingHitBuilder()
											.SetTimingCategory(timingCategory)
											.SetTimingInterval(timingValue)
											.SetTimingName(timingName)
											.SetTimingLabel(timingLabel);

		if (customDimensions != null)
			foreach (KeyValuePair<int, string> pair in customDimensions)
				timingBuilder.SetCustomDimension(pair.Key, pair.Value);

		if (customMetrics != null)
			foreach (KeyValuePair<int, string> pair in customMetrics)
				timingBuilder.SetCustomMetric(pair.Key, pair.Value);


		googleAnalytic.LogTiming(timingBuilder);
	}

	public void LogTransaction(string transactionId, string affiliation, double revenue, double tax, double shipping, string currencyCode, IDictionary<int, string> customDimensions = null, IDictionary<int, string> customMetrics = null)
	{
		// Only the transaction itself is recorded here. Items are sent separately through LogItem
		// and are linked to it by the same transactionId.
		TransactionHitBuilder transactionBuilder = new TransactionHitBuilder()
													.SetTransactionID(transactionId)
													.SetAffiliation(affiliation)
													.SetRevenue(revenue)
													.SetTax(tax)
													.SetShipping(shipping)
													.SetCurrencyCode(currencyCode);
		if (customDimensions != null)
			foreach (KeyValuePair<int, string> pair in customDimensions)
				transactionBuilder.SetCustomDimension(pair.Key, pair.Value);

		if (customMetrics != null)
			foreach (KeyValuePair<int, string> pair in customMetrics)
				transactionBuilder.SetCustomMetric(pair.Key, pair.Value);

		googleAnalytic.LogTransaction(transactionBuilder);
	}

	public void LogItem(string transactionId, string name, string sku, string category, double price, long quantity, string currencyCode, IDictionary<int, string> customDimensions = null, IDictionary<int, string> customMetrics = null)
	{
		// Each call records one line item with its price and quantity under an existing
		// transactionId.
		ItemHitBuilder itemBuilder = new ItemHitBuilder()
												.SetTransactionID(transactionId)
												.SetName(name)
												.SetSKU(sku)
												.SetCategory(category)
												.SetPrice(price)
												.SetQuantity(quantity)
												.SetCurrencyCode(currencyCode);

		if (customDimensions != null)
			foreach (KeyValuePair<int, string> pair in customDimensions)
				itemBuilder.SetCustomDimension(pair.Key, pair.Value);

		if (customMetrics != null)
			foreach (KeyValuePair<int, string> pair in customMetrics)
				itemBuilder.SetCustomMetric(pair.Key, pair.Value);

		googleAnalytic.LogItem(itemBuilder);
	}

	public void AddUserId(string value)
	{
		DebugLog(string.Format("[GA] <color=#977c00>UserID</color>: Value: {0}{1}", value, "\n"));
		// Sets the user id on the tracker, so it applies to every later hit rather than to a
		// single event.
		googleAnalytic.SetOnTracker(Fields.USER_ID, value);
	}

	public void AddCustomDimension(int key, string value)
	{
		// Keys below 1 are ignored. Otherwise the field name is Fields.CUSTOM_DIMENSION's text
		// followed by the key; for key 3 the digit "3" is appended.
		if (key < 1)
			return;
		var temp = Fields.CUSTOM_DIMENSION.ToString()+key;
		var field = new Field(temp);
		googleAnalytic.SetOnTracker(field, value);
	}

	/// <summary>
	/// Conditional removes every call to this method, together with its argument evaluation, unless
	/// GA_DEBUG is defined.
	/// </summary>
	[Conditional("GA_DEBUG")]
	private void DebugLog(string log)
	{
		SimpleLog.Log(log+"\n");
		UnityEngine.Debug.Log(log + "\n");
	}

}
