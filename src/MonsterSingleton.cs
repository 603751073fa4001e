/*
 * Handles app-level commands and native messages by publishing them to the uFrame kernel. A
 * view-model name string is resolved to a type by scanning the assembly. The type is then sent as
 * an open-screen or open-popup command. DidReceiveOpenScene takes incoming strings and either
 * opens a dialog or forwards an event to AppsFlyer tracking. When the kernel is not loaded,
 * requests are logged instead of published.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using JsonFx.Json;

using uFrame.Kernel;
using uFrame.MVVM.Services;


public class MonsterSingleton : Singleton<MonsterSingleton>
{
    /// <summary>
    /// Matched anywhere in an incoming message, not only as a prefix.
    /// </summary>
    const string APPSFLYER_TRACKING = "appsflyer";
    public const string OpenDialogPrefix = "app://opendialog?";

    public static bool IsKernelLoaded()
    {
        return uFrameKernel.IsKernelLoaded && uFrameKernel.Instance != null;
    }

    /// <summary>
    /// Drops the event with a log line when the kernel is not ready, so callers need no readiness
    /// check.
    /// </summary>
    public static void Publish(object obj)
    {
        if (IsKernelLoaded())
        {
            uFrameKernel.Instance.Publish(obj);
        }
        else
        {
            Log("uFrame is not loaded");
        }
    }

    public static void Log(string message)
    {
        SimpleLog.Log(message);
        Debug.Log(message);
    }

    /// <summary>
    /// Appends "ViewModel" unless the name already ends with it in that exact case. The lookup then
    /// compares lowercase type names, so "ShopMenu" becomes "shopmenuviewmodel" and matches
    /// ShopMenuViewModel. Returns the first match among all types in the assembly holding
    /// ShopMenuViewModel, or null.
    /// </summary>
    public static Type GetViewModelType(string viewmodel)
    {
        if (!viewmodel.EndsWith("ViewModel", StringComparison.Ordinal)) viewmodel += "ViewModel";

        viewmodel = viewmodel.ToLower();

        // find by viewmodel
        var koalaAssembly = Assembly.GetAssembly(typeof(ShopMenuViewModel));
        var types = koalaAssembly.GetTypes();
        foreach (var type in types)
        {
            if (type.Name.ToLower().Equals(viewmodel)) return type;
        }

        return null;
    }

    public static void OpenScreen(string viewmodel)
    {
        var type = GetViewModelType(viewmodel);

        if (type != null && IsKernelLoaded())
        {
            // The gacha screen opens only after the maintenance service checks
            // FeatureDefine.GACHA, and the publish happens inside that check's callback.
            if (type == typeof(GachaViewModel))
            {
                Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.GACHA, () => {
                    uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = type });
                }, null);
            }
            else
            {
                uFrameKernel.Instance.Publish(new OpenScreenCommand { ContentType = type });
            }
        }
        else
        {
            Log("Can not open screen: " + viewmodel);
        }
    }


    public static void OpenDialog(string viewmodel)
    {
        var type = GetViewModelType(viewmodel);

        if (type != null && IsKernelLoaded())
        {

            // CRM popups are opened with AllowBack set to false; every other popup uses the
            // command's default.
            if (type == typeof(CRMPopupViewModel))
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand { ContentType = type, AllowBack = false });
            }
            else
            {
                uFrameKernel.Instance.Publish(new OpenPopupCommand { ContentType = type });
            }

        }
        else
        {
            Log("Can open popup: " + viewmodel);
        }
    }

    public void DidReceiveOpenScene(string message)
    {
        Log("DidReceiveOpenScene: " + message);
        Debug.LogError("DidReceiveOpenScene " + message);

        if (message.StartsWith(OpenDialogPrefix, StringComparison.Ordinal))
        {
            var viewmodel = message.Substring(OpenDialogPrefix.Length);
            Debug.Log(viewmodel);

            OpenDialog(viewmodel);
        }
        else if (message.Contains(APPSFLYER_TRACKING))
        {
            // For "appsflyer/login/done", index 0 is ignored, eventName is "login" and eventStatus
            // is "done". Missing segments stay empty.
            string[] datas = message.Split('/');
            string eventName = string.Empty;
            string eventStatus = string.Empty;

            if (datas.Length > 1)
            {
                eventName = datas[1];

                if(datas.Length > 2)
                {
                    eventStatus = datas[2];
                }
            }

            Debug.LogError("eventName " + eventName);
            Debug.LogError("eventStatus " + eventStatus);

            // With no event name nothing is tracked. Otherwise the event is always sent as
            // "af_event_start", with the parsed name and status, the IDFA and the user id carried
            // as fields.
            if (!string.IsNullOrEmpty(eventName))
            {
                string idfa = Singleton<NativeHandler>.Instance.GetIdfa();
                long id = Service<UserMetaService>.Instance.GetUserIdSafely();

                var trackData = new Dictionary<string, object>
                {
                    {"af_idfa", idfa },
                    {"af_customer_user_id", id },
                    {"af_event_name", eventName },
                    {"af_event_status", eventStatus }
                };

                AppsFlyerTracking.AppsFlyerTrackEvent("af_event_start", trackData);
            }

        }
    }

    /// <summary>
    /// These two handlers only log the received message.
    /// </summary>
    public void OnWebViewClick(string message)
    {
        Log("OnWebViewClick: " + message);
    }

    public void OpenSceneFromSchema(string message)
    {
        Log("OpenSceneFromSchema: " + message);
    }
}
