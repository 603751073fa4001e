using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.common;

/// <summary>
/// The dungeons of the master data with the user's record of each (a record made from the master,
/// Id -1, for one the user has none of yet), their lists by kind, their schedules by day, the
/// user's dungeon points, and the ticket purchases that open a dungeon or start a x2 event.
/// </summary>
public class DungeonService : Service<DungeonService>
{
    /// <summary>
    /// Records made from the master data, by master id, kept so their schedule counts last.
    /// </summary>
    private readonly Dictionary<long, UserDungeon> _localDungeons = new Dictionary<long, UserDungeon>();

    protected override void OnInit()
    {
        _localDungeons.Clear();
        foreach (UserDungeon dungeon in DataService<long, UserData>.Instance.GetAll<UserDungeon>())
        {
            if (dungeon.Master != null)
            {
                dungeon.UpdateSchedule(dungeon.Master);
            }
        }
    }

    public MasterDungeon GetMasterById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterDungeon>(id);
    }

    /// <summary>
    /// One record for each master dungeon, in master order: the user's own, else one made from the
    /// master.
    /// </summary>
    public List<UserDungeon> GetAll()
    {
        List<UserDungeon> userDungeons = DataService<long, UserData>.Instance.GetAll<UserDungeon>();
        var result = new List<UserDungeon>();
        foreach (MasterDungeon master in DataService<long, MasterData>.Instance.GetAll<MasterDungeon>())
        {
            UserDungeon dungeon = userDungeons.FirstOrDefault(x => x.MasterId == master.Id);
            if (dungeon == null && !_localDungeons.TryGetValue(master.Id, out dungeon))
            {
                dungeon = new UserDungeon(master);
                _localDungeons[master.Id] = dungeon;
            }
            result.Add(dungeon);
        }
        return result;
    }

    /// <summary>
    /// The dungeons open at some time now: every weekly dungeon, and the event dungeons within
    /// their dates.
    /// </summary>
    public List<UserDungeon> GetAllInTime()
    {
        return GetAll().Where(x => x.IsInTime()).ToList();
    }

    public List<UserDungeon> GetEvent()
    {
        return GetAll().Where(x => x.Master.Type == DungeonType.Event && x.IsInTime()).ToList();
    }

    public List<UserDungeon> GetDailyStrengthen()
    {
        return GetAll().Where(x => x.Master.Type == DungeonType.Weekly && x.Master.RewardType == DungeonRewardType.Strengthen).ToList();
    }

    public List<UserDungeon> GetDailyMaterial()
    {
        return GetAll().Where(x => x.Master.Type == DungeonType.Weekly && x.Master.RewardType == DungeonRewardType.Material).ToList();
    }

    public List<MasterDungeonX2Event> GetAllX2Event()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterDungeonX2Event>();
    }

    /// <summary>
    /// The user's dungeon points and x2 event time; a new record while the user has none.
    /// </summary>
    public UserDungeonData GetDungeonData()
    {
        return DataService<long, UserData>.Instance.GetOne<UserDungeonData>() ?? new UserDungeonData();
    }

    public int GetCommonPoint()
    {
        return GetDungeonData().CommonPoint;
    }

    public bool IsUnlockDungeon()
    {
        return Service<UnlockFeatureService>.Instance.CheckFeatureUnlockByType(UnlockFeatureType.SPDungeon);
    }

    /// <summary>
    /// The weekly dungeons' schedules on the day of the given time, by start time.
    /// </summary>
    public List<DungeonScheduleRowInfo> GetDailySchedules(long time)
    {
        return GetSchedules(time, x => x.Type == DungeonType.Weekly);
    }

    /// <summary>
    /// The schedules on the day of the given time of the event dungeons whose dates hold it, by
    /// start time.
    /// </summary>
    public List<DungeonScheduleRowInfo> GetEventSchedules(long time)
    {
        return GetSchedules(time, x => x.Type == DungeonType.Event && x.FromDate <= time && time <= x.ToDate);
    }

    private List<DungeonScheduleRowInfo> GetSchedules(long time, Func<MasterDungeon, bool> filter)
    {
        DayOfWeek day = TimeHelper.GetDateTimeWithTimeStamp(time).DayOfWeek;
        var schedules = new List<KeyValuePair<MasterDungeon, DungeonSchedule>>();
        foreach (MasterDungeon master in DataService<long, MasterData>.Instance.GetAll<MasterDungeon>().Where(filter))
        {
            foreach (DungeonSchedule schedule in master.Schedules.Where(x => x.Day == day))
            {
                schedules.Add(new KeyValuePair<MasterDungeon, DungeonSchedule>(master, schedule));
            }
        }
        return schedules.OrderBy(x => x.Value.StartTime, StringComparer.Ordinal)
            .Select(x => new DungeonScheduleRowInfo
            {
                Banner = x.Key.Banner,
                Name = x.Key.Name,
                StartTime = x.Value.StartTime,
                EndTime = x.Value.EndTime
            }).ToList();
    }

    /// <summary>
    /// A new day: every dungeon's schedules may be played their full number of times again.
    /// </summary>
    public void Reset(Action onComplete)
    {
        foreach (UserDungeon dungeon in GetAll())
        {
            dungeon.ResetAllScheduleTimes();
        }
        ActionUtil.Execute(onComplete);
    }

    /// <summary>
    /// Spends the given number of tickets to open the dungeon now.
    /// </summary>
    public void RunBuyOpenDungeon(UserTicket userTicket, int number, UserDungeon userDungeon, Action onSuccess, Action<StatusCode> onError)
    {
        var request = new OpenDungeonRequest
        {
            userTicketId = userTicket.Id,
            number = number,
            userDungeonId = userDungeon.Id,
            masterDungeonId = userDungeon.MasterId
        };
        request.Request(onSuccess, onError);
    }

    /// <summary>
    /// Spends the given number of tickets to start the x2 event.
    /// </summary>
    public void RunBuyX2Event(UserTicket userTicket, int number, Action onSuccess, Action<StatusCode> onError)
    {
        var request = new UsingX2DungeonRequest
        {
            userTicketId = userTicket.Id,
            number = number
        };
        request.Request(onSuccess, onError);
    }
}
