/*
 * Schedules local push reminders from master notification records and registers the device token
 * for remote push. PushNotification walks every MasterNotification, skips disabled ones and those
 * whose user record's PushTime has reached the master Period, and dispatches by type. Each handler
 * computes a delay in seconds and passes it to CreateNotification. Stamina and dungeon reminders
 * also depend on the player's setting toggles and feature unlocks. OTHER reminders are built from
 * a start day plus a time-of-day string, optionally repeated every loopInterval days up to endDay.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using System.Linq;

public class NotificationService: Service<NotificationService>
{
    public void RegisterRemotePush()
    {
        // The token callback is registered before permission is requested, so it is already in
        // place when the permission flow produces a token.
        Singleton<CustomKernel>.Instance.RegisterCallBackToken(new Action<string>(CallbackDeviceToken));
        PushHelper.RegisterPermissionPush("CustomKernel", "CallbackDeviceTokenSuccess");
    }

    public void CallbackDeviceToken(string token)
    {
        UpdateDeviceTokenRequest request = new UpdateDeviceTokenRequest
        {
            UniqueId = Service<UserMetaService>.Instance.GetUniqueId(),
            DeviceToken = token
        };
        // The success callback is empty and no failure handler is given, so the outcome of the
        // token update is ignored.
        request.Request(() =>
        {
        }, null);
    }

    public void PushNotification()
    {
        var datas = DataService<long, MasterData>.Instance.GetAll<MasterNotification>();
        // With no master notification data, nothing is scheduled.
        if (datas.Count <= 0)
            return;
        // Settings are read once; their toggles gate the three typed reminders below.
        var setting = Service<SettingService>.Instance.GetSetting();
        foreach (var item in datas)
        {
            if (CheckNotificationReadLimit(item.Id))
                continue;
            if(!item.IsEnable)
                continue;
            switch (item.Type)
            {
                // NONE and any type not listed here schedule nothing.
                case NotificationType.NONE:
                    break;
                case NotificationType.FULL_STAMINA_ADVENTURE:
                    if (setting.StaminaRecoveryAdventure)
                        PushNotificationWhenFullStaminaAdventure(item);
                    break;
                case NotificationType.FULL_STAMINA_ARENA:
                    if (setting.StaminaRecoveryArena)
                        PushNotificationWhenFullStaminaArena(item);
                    break;
                case NotificationType.OPEN_DUNGEON_STRENGTHEN:
                    if (setting.DungeonOpen)
                        PushNotificationOpenDungeonStrenthen(item);
                    break;
                case NotificationType.OTHER:
                    // OTHER reminders are not gated by any setting toggle.
                    PushNotificationOther(item.IsLoop, item.Message, item.StartDay ,item.EndDay ,item.TimeToExecute,item.LoopInterval);
                    break;
            }
        }

    }

    /// <summary>
    /// Returns true only when both the user record and the master record exist and PushTime is at
    /// least Period. For example, PushTime 3 and Period 3 gives true, so the notification is
    /// skipped. If either record is missing, the result is false and the notification is still
    /// scheduled.
    /// </summary>
    public bool CheckNotificationReadLimit(long masterId)
    {
        // Only the first user record with this master id is considered.
        var userSenderStatus = DataService<long, UserData>.Instance.GetAll<UserNotification>()
            .FirstOrDefault(x => x.MasterId.Equals(masterId));

        var masterSenderStatus = DataService<long, MasterData>.Instance.Get<MasterNotification>(masterId);
        if (userSenderStatus == null || masterSenderStatus == null)
            return false;

        if (userSenderStatus.PushTime >= masterSenderStatus.Period)
            return true;

        return false;
    }

    public void PushNotificationWhenFullStaminaAdventure(MasterNotification notify)
    {
        var currentStamina = Service<UserInfoService>.Instance.UserInfo.Stamina;
        var maxStamina = Service<UserInfoService>.Instance.UserInfo.MaxStamina;
        // A player already at or above max stamina gets no reminder.
        if (currentStamina >= maxStamina)
            return;
        var timeToFull = Service<UserInfoService>.Instance.TimeToFullStamina();
        CreateNotification(notify.Message, timeToFull);
    }

    public void PushNotificationWhenFullStaminaArena(MasterNotification notify)
    {
        if (!Service<UnlockFeatureService>.Instance.CheckFeatureUnlockByType(UnlockFeatureType.Arena))
        {
            return;
        }
        var currentArenaKey = Service<UserInfoService>.Instance.UserInfo.ArenaKey;
        // The arena maximum comes from the arena master setting, not from the user info.
        var maxArenaKey = Service<ArenaService>.Instance.MasteSettingrArena.MaxStamina;
        if (currentArenaKey >= maxArenaKey)
            return;
        var timeToFullArenaKey = Service<UserInfoService>.Instance.TimeToFullArenaKey();
        CreateNotification(notify.Message, timeToFullArenaKey);
    }

    public void PushNotificationOpenDungeonStrenthen(MasterNotification notify)
    {
        if (!Service<UnlockFeatureService>.Instance.CheckFeatureUnlockByType(UnlockFeatureType.SPDungeon))
        {
            return;
        }
        var serverTime = TimeManager.GetServerTime();
        var day = serverTime.DayOfWeek;
        
        // Both this value and the schedule time are milliseconds since midnight, so they can be
        // compared directly.
        var timeNow = (long)serverTime.TimeOfDay.TotalMilliseconds;
        var dungeons = Service<DungeonService>.Instance.GetDailyStrengthen();
        foreach(var item in dungeons)
        {
            var nextValidSchedule = item.NextValidSchedule;
            // Both halves of the pair must be present; dungeons without a next schedule are
            // skipped.
            if (nextValidSchedule.Value != null && nextValidSchedule.Key != null)
            {
                var schedule = nextValidSchedule.Value;
                var time = TimeHelper.GetTimeInDayByString(schedule.StartTime);
                // When the next schedule falls on another weekday, one day is added to its time of
                // day. For example, at 20:00 with a 09:00 schedule on another day, 09:00 plus a
                // day is later than now, so the post lands about 13 hours ahead.
                if (schedule.Day != day)
                    time += TimeHelper.MILISECOND_IN_DAY;
                // A same-day start that has already passed is not posted.
                if (time > timeNow)
                {
                    // The millisecond gap becomes seconds through integer division, so fractions
                    // of a second are dropped.
                    var timeToPost = (time - timeNow) / 1000;
                    CreateNotification(item.Master.Descrition, timeToPost);
                }
            }
        }
    }

    public void PushNotificationOther(bool isLoop,string message, long startDay, long endDay, string timeToExecute, int loopInterval)
    {
        if (isLoop)
            PushNotificationWithLoop(message, startDay, endDay, timeToExecute, loopInterval);
        else
            PushNotificationWithNotLoop(message, startDay, timeToExecute);
    }

    public void PushNotificationWithLoop(string message,long startDay,long endDay,string timeToExecute,int loopInterval)
    {
        var startTimeToExecute = GetStartTimeToExecute(startDay, timeToExecute);
        List<long> listPushTime = new List<long>();
        // The empty list allocated above is replaced by the schedule built here.
        listPushTime = CreateSchedulePushTime(startTimeToExecute, loopInterval, endDay);
        for (var i = 0; i < listPushTime.Count; i++)
        {
            // Past times in the schedule are skipped; each future one becomes its own local
            // notification. The current time is read again for the delay.
            if (listPushTime[i] > TimeHelper.CurrentTimeStamp())
                CreateNotification(message, (listPushTime[i] - TimeHelper.CurrentTimeStamp()) / 1000);
        }
    }

    public void PushNotificationWithNotLoop(string message, long startDay, string timeToExecute)
    {
        var startTimeToExecute = GetStartTimeToExecute(startDay,timeToExecute);
        // Only a start time still in the future is posted; a start already passed gets no reminder.
        if (startTimeToExecute > TimeHelper.CurrentTimeStamp())
            CreateNotification(message, (startTimeToExecute -TimeHelper.CurrentTimeStamp()) / 1000);       
    }

    /// <summary>
    /// Builds times from startTime in steps of loopInterval days while they stay at or below
    /// endDay. endDay must be in the same millisecond timestamp units. For example, interval 7 with
    /// endDay 20 days after start gives start, start+7d and start+14d. An interval of 0 yields at
    /// most one entry, and a start after endDay yields an empty list.
    /// </summary>
    public List<long> CreateSchedulePushTime(long startTime,int loopInterval,long endDay)
    {
        var result = new List<long>();
        var time = startTime;
        while(time <= endDay)
        {
            result.Add(time);
            if (loopInterval == 0)
                break;
            time = time + loopInterval * TimeHelper.MILISECOND_IN_DAY;
        }
        return result;
    }

    /// <summary>
    /// The startDay timestamp is cut to midnight of its date, and executeTime's offset is then
    /// added. A startDay at 15:30 on some date therefore loses its 15:30 part.
    /// </summary>
    public long GetStartTimeToExecute(long startDay,string executeTime)
    {
        long startTimeToExecute = 0;
        var day = TimeHelper.ConvertMilisecondToDayTime(startDay);
        var dayStart = TimeHelper.ConvertDateTimeToMiliseconds(new DateTime(day.Year, day.Month, day.Day));
        var timeInDay = TimeHelper.GetTimeInDayByString(executeTime);
        startTimeToExecute = dayStart + timeInDay;
        return startTimeToExecute;
    }

    /// <summary>
    /// time is the delay in seconds, as every caller in this class computes it.
    /// </summary>
    public void CreateNotification(string message, long time)
    {
        PushHelper.CreateLocalpush(message, time);
    }

    /// <summary>
    /// PushNotification cancels nothing before scheduling; this is the only cancel path here.
    /// </summary>
    public void ClearAllNotification()
    {
        PushHelper.CancelAllPush();
    }
}
