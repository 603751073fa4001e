/*
 * Keeps a per-user cache of CRM event progress, keyed by master event id, and picks which master
 * CRM events to show. GetUserCRMEvents refills the cache from the server. CheckCRMEvent and
 * JoinCRMEvent send requests and merge each returned user event into the cache through Put. The
 * event lists filter all master CRM events by time window, reception flags, the cached reward
 * state and the user filter conditions. CheckCRMEvent and IsFullReward read the cache, so they
 * depend on GetUserCRMEvents having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class CRMService : Service<CRMService>
{
    /// <summary>
    /// Keyed by UserCRMEvent.MasterEventId. Put updates existing entries in place, so references
    /// handed out by Get stay current.
    /// </summary>
    private readonly Dictionary<long, UserCRMEvent> _userCrmEvents = new Dictionary<long, UserCRMEvent>();

    public void GetUserCRMEvents(Action onSuccess)
    {
        // The cache is emptied before the request, so if the request fails it stays empty.
        _userCrmEvents.Clear();
        var request = new CRMGetEventRequest();
        request.Request<CRMGetEventResponse>(response =>
        {
            if (response.Events != null)
            {
                response.Events.ForEach(Put);
            }

            // onSuccess runs on both success and failure, so the caller cannot tell which
            // happened.
            ActionUtil.Execute(onSuccess);
        }, e =>
        {
            ActionUtil.Execute(onSuccess);
        });
    }

    public void CheckCRMEvent(MasterCRMEvent masterCRMEvent, Action<UserCRMEvent> callback, Action<int, string> onError = null)
    {
        var userEvent = Get(masterCRMEvent.Id);
        // With no cached record, neither callback nor onError is called and no request is sent.
        if (null == userEvent)
        {
            return;
        }

        var request = new CheckCRMEventRequest
        {
            EventId = masterCRMEvent.Id,
        };
        request.Request<CheckCRMEventResponse>(response =>
        {
            var @event = response.UserEvent;
            Put(@event);
            // The AppsFlyer join is reported only for events not yet DONE whose stored device type
            // matches this device. JoinCRMEvent sends the device type on join, which is what makes
            // this comparison possible.
            if (@event.EventStatus != UserCRMEventStatus.DONE)
            {
                var deviceType = VersionControl.GetDeviceType();
                if (@event.DeviceType == deviceType)
                {
                    var userId = Service<UserInfoService>.Instance.UserInfo.UserId.ToString();
                    AppsFlyerTracking.JoinCRMEvent(userId, masterCRMEvent.Partner.CampaignCode);
                }
            }
            callback(@event);
        }, code =>
        {
            if (onError != null)
            {
                // The error code is passed twice: once converted to an int and once in its string
                // form.
                onError(Convert.ToInt32(code), code.ToString());
            }
        });
    }

    public void JoinCRMEvent(MasterCRMEvent masterCRMEvent, MasterCRMEventType fromEventType, Action<UserCRMEvent> callback, Action<int, string> onError = null)
    {
        var request = new JoinCRMEventRequest
        {
            EventId = masterCRMEvent.Id,
            DeviceType = VersionControl.GetDeviceType(),
        };

        request.Request<JoinCRMEventResponse>(response =>
        {
            TrackingAppTriggerEvent(true);

            var userId = Service<UserInfoService>.Instance.UserInfo.UserId.ToString();
            AppsFlyerTracking.JoinCRMEvent(userId, masterCRMEvent.Partner.CampaignCode);

            Put(response.UserEvent);

            callback(response.UserEvent);
        }, code =>
        {
            // Failures are logged and reported through onError when one is supplied.
            UnityEngine.Debug.Log(code);
            if (onError != null)
            {
                onError(Convert.ToInt32(code), code.ToString());
            }
        });
    }

    public List<MasterCRMEvent> GetCurrentEvents()
    {
        // Returns open events: reception events not closed to new members, inside their time
        // window, not yet fully rewarded for this user, and passing the user filters. They are
        // sorted by Priority from high to low, then by earlier StartDate. For example, priorities
        // 5, 5 and 3 come out as the two priority-5 events first, ordered by start date.
        List<MasterCRMEvent> arrMasterCrm = DataService<long, MasterData>.Instance.GetAll<MasterCRMEvent>()
            .Where(e => e.IsReception && !e.IsFullMemberReception && e.IsTimeAvailable() && !IsFullReward(e) && IsFilterEvent(e))
            .OrderByDescending(e => e.Priority).ThenBy(e => e.StartDate).ToList();

        return arrMasterCrm;
    }

    public bool IsFullReward(MasterCRMEvent crmEvent)
    {
        var userCRMEvent = Get(crmEvent.Id);
        if (null == userCRMEvent)
        {
            // An event with no cached user record counts as not fully rewarded, so it stays in
            // GetCurrentEvents.
            return false;
        }
        return userCRMEvent.DidReceiveFullReward();
    }

    public List<MasterCRMEvent> GetEndEvents()
    {
        // This is the counterpart of GetCurrentEvents among reception events in their time window.
        // It keeps only the events that are full for members or already fully rewarded for this
        // user, sorted the same way.
        List<MasterCRMEvent> arrMasterCrm = DataService<long, MasterData>.Instance.GetAll<MasterCRMEvent>()
            .Where(e => e.IsReception && e.IsTimeAvailable() && (e.IsFullMemberReception || IsFullReward(e)) && IsFilterEvent(e))
            .OrderByDescending(e => e.Priority).ThenBy(e => e.StartDate).ToList();

        return arrMasterCrm;
    }

    public List<MasterCRMEvent> GetAttractingEvents()
    {
        // Attracting events use TimeHelper.CheckNowIsInTime on StartDate and EndDate rather than
        // IsTimeAvailable, and ignore reward and reception state.
        List<MasterCRMEvent> arrMasterCrm = DataService<long, MasterData>.Instance.GetAll<MasterCRMEvent>()
            .Where(e => e.IsAttracing && TimeHelper.CheckNowIsInTime(e.StartDate, e.EndDate) && IsFilterEvent(e))
            .OrderByDescending(e => e.Priority).ThenBy(e => e.StartDate).ToList();

        return arrMasterCrm;
    }

    private bool IsFilterEvent(MasterCRMEvent crmEvent)
    {
        return Service<UserFilterService>.Instance.CheckCondition(crmEvent.UserFilters);
    }

    public void TrackingAppTriggerEvent(bool force = false)
    {
        // Runs every AppTriggerType value except NONE through the per-type overload, passing force
        // along.
        foreach (var val in Enum.GetValues(typeof(AppTriggerType)))
        {
            var triggerType = (AppTriggerType) val;
            if (AppTriggerType.NONE == triggerType)
                continue;

            TrackingAppTriggerEvent(triggerType, force);
        }
    }

    public void TrackingAppTriggerEvent(AppTriggerType triggerType, bool force = false)
    {
        switch (triggerType)
        {
            case AppTriggerType.CLEAR_TUTORIAL: {break;}
            case AppTriggerType.CLEAR_MISSION_1_13: {break;}
            case AppTriggerType.RANK_20: {break;}
            case AppTriggerType.MONSTER_EVENT_OVER_LIMIT_30: {break;}
            case AppTriggerType.MONSTER_EVENT_OVER_LIMIT_60: {break;}
            case AppTriggerType.MONSTER_EVENT_OVER_LIMIT_LIMIT: {break;}
            case AppTriggerType.CLEAR_ALL_CHALLENGE_MISSION: {break;}
            case AppTriggerType.CLEAR_ARENA_TRAINING: {break;}
        }
    }

    public string EndTimeFormat(long endTime)
    {
        string endTimeStr = string.Empty;
        // A zero or negative timestamp yields an empty string. Otherwise the server-time date
        // fills format arguments 0 to 4 as year, month, day, hour and minute.
        if (endTime > 0)
        {
            DateTime dt = TimeManager.TimeStampToServerTime(endTime);
            endTimeStr = string.Format(GameDefine.CrmEndTimeFormat, dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
        }
        return endTimeStr;
    }

    public UserCRMEvent Get(long id)
    {
        UserCRMEvent userCrmEvent;
        // TryGetValue leaves the result null when the id is absent, so callers must handle null.
        _userCrmEvents.TryGetValue(id, out userCrmEvent);
        return userCrmEvent;
    }

    public void Put(UserCRMEvent userCrmEvent)
    {
        // A null event is ignored, which protects callers that pass the UserEvent field of a
        // response straight in.
        if (null == userCrmEvent)
        {
            return;
        }

        if (_userCrmEvents.ContainsKey(userCrmEvent.MasterEventId))
        {
            var event_ = _userCrmEvents[userCrmEvent.MasterEventId];
            // An existing entry is updated by copying the new event's dictionary into it instead
            // of replacing the object.
            event_.ParseDict(userCrmEvent.GetDict());
        }
        else
        {
            _userCrmEvents.Add(userCrmEvent.MasterEventId, userCrmEvent);
        }
    }
}
