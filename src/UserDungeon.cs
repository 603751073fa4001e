/*
 * Per-user state for one dungeon, tied to its master definition by MasterId, plus the rules that
 * decide when the dungeon can be entered. It keeps one UserDungeonSchedule per master schedule to
 * hold the play count, and creates or prunes these to match the master. The validity checks
 * combine a ticket-opened time window, the master's event date range and the weekly schedule slots
 * at server time. NextValidSchedule finds the next slot that starts later today or, failing that,
 * tomorrow. TimeInDay is a small hour-and-minute value used to order those slots.
 */
using System.Collections.Generic;
using JsonFx.Json;
using System.Linq;
using System;

[FirstLetterLowercase]
public class UserDungeon : UserMasterModel {
    private MasterDungeon _master;

    public UserDungeon() {
        this.DungeonSchedules = new List<UserDungeonSchedule>();
    }

    public UserDungeon(MasterDungeon dungeon) {
        // Id is set to -1, and one zero-count schedule entry is created for each master schedule.
        this.Id = -1;
        this.MasterId = dungeon.Id;
        this.DungeonSchedules = new List<UserDungeonSchedule>();
        foreach (var schedule in dungeon.Schedules) {
            GetOrCreateUserSchedule(schedule);
        }
    }

    public List<UserDungeonSchedule> DungeonSchedules {
        get;
        set;
    }

    public long StartOpenedByTicketTime {
        get;
        set;
    }

    public long EndOpendByTicketTime {
        get;
        set;
    }

    public int EventPoint {
        get;
        set;
    }

    public int TotalRainbowPoint {
        get;
        set;
    }

    public float PercentExtraFromPassBonus {
        get;
        set;
    }

    public override void ResetCache() {
        base.ResetCache();
        _master = null;
    }

    public UserDungeonSchedule GetOrCreateUserSchedule(DungeonSchedule schedule) {
        // Entries match on the schedule's ScheduleId, so repeated calls for the same schedule
        // return the same entry instead of adding a duplicate.
        UserDungeonSchedule result = this.DungeonSchedules.FirstOrDefault(x => x.MasterId == schedule.ScheduleId);

        if (result == null) {
            result = new UserDungeonSchedule {
                CurrentTimes = 0,
                MasterId = schedule.ScheduleId
            };
            this.DungeonSchedules.Add(result);
        }
        return result;
    }

    public void ResetAllScheduleTimes() {
        foreach (UserDungeonSchedule dungeonSchedule in DungeonSchedules) {
            dungeonSchedule.CurrentTimes = 0;
        }
    }

    public void UpdateSchedule(MasterDungeon masterDungeon) {
        for (int i = 0; i < this.DungeonSchedules.Count; i++) {
            UserDungeonSchedule userSchedule = this.DungeonSchedules[i];
            var newSchedule = masterDungeon.Schedules.FirstOrDefault(x => x.ScheduleId == userSchedule.MasterId);
            if (newSchedule == null) {
                // RemoveAt(i--) steps the index back so the element that slides into slot i is
                // still checked; for example, removing index 1 of 3 entries rechecks the old index
                // 2 at index 1.
                this.DungeonSchedules.RemoveAt(i--);
            }
        }
        // After pruning, each master schedule without a user entry gets a new zero-count entry,
        // while existing entries keep their CurrentTimes.
        foreach (DungeonSchedule masterDungeonSchedule in masterDungeon.Schedules) {
            GetOrCreateUserSchedule(masterDungeonSchedule);
        }
    }

    public MasterDungeon Master {
        get {
            // The master is fetched once by MasterId and kept until ResetCache clears it.
            if (_master == null) {
                _master = DataService<long, MasterData>.Instance.Get<MasterDungeon>(MasterId);
            }
            return _master;
        }
    }

    public bool IsOpenedByTicket {
        get {
            return TimeHelper.CheckNowIsInTime(StartOpenedByTicketTime, EndOpendByTicketTime);
        }
    }

    // Check nói chung
    public bool IsInTime() {
        // Only Event dungeons are limited by the master's FromDate to ToDate range; any other type
        // is reported as in time.
        if (Master.Type == DungeonType.Event) {
            if (!TimeHelper.CheckNowIsInTime(Master.FromDate, Master.ToDate)) {
                return false;
            }
        }
        return true;
    }

    public bool IsValidNowInBattle() {
        // AdditionBattleTime is multiplied by 60 * 1000, so 5 gives 300000. This grace is added
        // directly to the ticket end and the event end, and passed to InTimeInDay for the schedule
        // slots, so those values are treated in the same millisecond units.
        int additionTime = Service<MasterSettingService>.Instance.AdditionBattleTime * 60 * 1000;
        // Unlike IsValidNow, the ticket window here is checked with the grace added, and a match
        // skips the event-date and schedule checks.
        if (TimeHelper.CheckNowIsInTime(StartOpenedByTicketTime, EndOpendByTicketTime + additionTime)) {
            return true;
        }

        if (Master.Type == DungeonType.Event) {
            if (!TimeHelper.CheckNowIsInTime(Master.FromDate, Master.ToDate + additionTime)) {
                return false;
            }
        }

        DayOfWeek day = TimeManager.GetServerTime().DayOfWeek;
        // Milliseconds since server midnight, compared against each slot's StartTime and EndTime
        // strings by TimeHelper.InTimeInDay.
        long timeInDay = (long)TimeManager.GetServerTime().TimeOfDay.TotalMilliseconds;

        List<DungeonSchedule> discs = new List<DungeonSchedule>();
        discs.AddRange(Master.Schedules);
        // Slots are sorted by weekday, then by StartTime compared as ordinal strings, which orders
        // zero-padded HH:mm values by time.
        discs.Sort((x, y) => {
            int res = x.Day.CompareTo(y.Day);
            if (res == 0) {
                res = String.Compare(x.StartTime, y.StartTime, StringComparison.Ordinal);
            }
            return res;
        });

        // Any slot on today's server weekday that contains timeInDay, with the grace passed to
        // InTimeInDay, makes the battle valid.
        var schedule = discs.FirstOrDefault(x => (x.Day == day) && TimeHelper.InTimeInDay(timeInDay, x.StartTime, x.EndTime, additionTime));

        if (schedule != null) {
            return true;
        }

        return false;
    }

    public bool IsValidNow(ref UserDungeonSchedule currentSchedule, bool checkPlayedTimes = true) {
        // currentSchedule is cleared first, so a ticket-opened or rejected dungeon leaves it null;
        // it is set only when a schedule slot matches now.
        currentSchedule = null;
        // An active ticket window opens the dungeon regardless of event dates, schedules or play
        // limits.
        if (IsOpenedByTicket) {
            return true;
        }

        if (Master.Type == DungeonType.Event) {
            if (!TimeHelper.CheckNowIsInTime(Master.FromDate, Master.ToDate)) {
                return false;
            }
        }

        DayOfWeek day = TimeManager.GetServerTime().DayOfWeek;
        long timeInDay = (long)TimeManager.GetServerTime().TimeOfDay.TotalMilliseconds;

        List<DungeonSchedule> discs = new List<DungeonSchedule>();
        discs.AddRange(Master.Schedules);
        //Sort DungeonSchedules by day and time
        discs.Sort((x, y) => {
            int res = x.Day.CompareTo(y.Day);
            if (res == 0) {
                res = String.Compare(x.StartTime, y.StartTime, StringComparison.Ordinal);
            }
            return res;
        });

        // Because the list is sorted, the earliest-starting slot of today that contains now is
        // chosen; its user entry then decides the play limit.
        DungeonSchedule schedule =
            discs.FirstOrDefault(x => (x.Day == day) && TimeHelper.InTimeInDay(timeInDay, x.StartTime, x.EndTime));

        if (schedule != null) {
            // The user entry is created if it is missing, so this check can add to
            // DungeonSchedules.
            UserDungeonSchedule userSchedule = GetOrCreateUserSchedule(schedule);

            currentSchedule = userSchedule;

            if (checkPlayedTimes) {
                // With Limit off, any count passes. With Limit on and LimitNumber 3, counts 0 to 2
                // pass and 3 fails. currentSchedule stays set even when the limit rejects entry.
                if (!schedule.Limit || userSchedule.CurrentTimes < schedule.LimitNumber) {
                    return true;
                }
            } else {
                return true;
            }
        }
        return false;
    }

    public KeyValuePair<UserDungeonSchedule, DungeonSchedule> NextValidSchedule {
        get {
            DateTime time = TimeManager.GetServerTime();
            DayOfWeek dayOfWeekToday = time.DayOfWeek;
            // Saturday wraps to Sunday; other days use Next().
            DayOfWeek dayOfWeekTomorrow = dayOfWeekToday != DayOfWeek.Saturday
                                              ? dayOfWeekToday.Next()
                                              : DayOfWeek.Sunday;

            // now keeps only hour and minute, so a slot starting in this same minute is not
            // counted as upcoming, because CompareTo must be strictly greater than zero.
            TimeInDay now = new TimeInDay(time);

            var timesInDay = new List<TimeInDay>();
            foreach (var schedule in Master.Schedules.Where(x => x.Day == dayOfWeekToday)) {
                TimeInDay tiD = GetTimeInDay(schedule.StartTime);
                tiD.DungeonSchedule = schedule;
                if (tiD.CompareTo(now) > 0) {
                    timesInDay.Add(tiD);
                }
            }

            // Tomorrow is searched only when no later slot remains today.
            if (timesInDay.Count == 0) {
                foreach (var schedule in Master.Schedules.Where(x => x.Day == dayOfWeekTomorrow)) {
                    TimeInDay tiD = GetTimeInDay(schedule.StartTime);
                    tiD.DungeonSchedule = schedule;
                    // Tomorrow's schedules get 24 hours added, e.g. 08:00 becomes 32:00, so each
                    // one starts after the current clock time.
                    tiD.Hour += 24;
                    timesInDay.Add(tiD);
                }
            }
            // The sort is ascending by hour then minute, so index 0 is the soonest start.
            timesInDay.Sort((d1, d2) => d1.CompareTo(d2));

            if (timesInDay.Count > 0) {
                var minTID = timesInDay[0];

                UserDungeonSchedule userSchedule = GetOrCreateUserSchedule(minTID.DungeonSchedule);
                KeyValuePair<UserDungeonSchedule, DungeonSchedule> kf =
                    new KeyValuePair<UserDungeonSchedule, DungeonSchedule>(userSchedule, minTID.DungeonSchedule);

                // Weekly dungeons return the slot without a date check; other types return it only
                // when now is inside the master's FromDate to ToDate range.
                if (Master.Type == DungeonType.Weekly) {
                    return kf;
                }
                if (TimeHelper.CheckNowIsInTime(Master.FromDate, Master.ToDate)) {
                    return kf;
                }
            }
            // A pair of nulls means there is no upcoming slot or the dungeon is outside its dates.
            return new KeyValuePair<UserDungeonSchedule, DungeonSchedule>(null, null);
        }
    }

	 public  virtual  UserDungeon UserDungeonClone
	 {
	 get
	 {
	 // The copy is built by round-tripping through GetDict and ParseDict.
	 var myClone= new UserDungeon();
	 myClone.ParseDict(GetDict());
	 return myClone;
	 }
	 }

    public static TimeInDay GetTimeInDay(string timeInDay) {
        // Expects an "H:mm" or "HH:mm" string, so "08:30" gives Hour 8 and Minute 30. A string
        // without a colon throws at the index, non-numeric parts throw from Int32.Parse, and
        // anything after a second colon is ignored.
        string[] arrTime = timeInDay.Split(':');
        int hour = Int32.Parse(arrTime[0]);
        int minute = Int32.Parse(arrTime[1]);

        TimeInDay tid = new TimeInDay {
            Hour = hour,
            Minute = minute
        };

        return tid;
    }

    /// <summary>
    /// Hour may exceed 23 (tomorrow's slots add 24) and Minute is not normalized, so comparisons
    /// work on the raw fields.
    /// </summary>
    public class TimeInDay {
        public int Hour;
        public int Minute;
        public DungeonSchedule DungeonSchedule;

        public TimeInDay() {
        }

        public TimeInDay(DateTime date) {
            this.Hour = date.Hour;
            this.Minute = date.Minute;
        }

        /// <summary>
        /// Each day adds 24 hours. Seconds are accepted but dropped, and minutes past 59 are not
        /// carried into Hour.
        /// </summary>
        public TimeInDay Add(int day, int hour, int minute, int second) {
            TimeInDay result = new TimeInDay {
                Hour = Hour + day * 24 + hour,
                Minute = Minute + minute
            };

            return result;
        }

        public int CompareTo(TimeInDay tid) {
            // Returns the hour difference, or the minute difference when the hours match; only the
            // sign matters, and 32:00 against 14:30 gives 18.
            int result = Hour - tid.Hour;
            if (result == 0) {
                result = Minute - tid.Minute;
            }
            return result;
        }

        public string HourMinuteString {
            get {
                // Both fields are zero-padded to two digits, so Hour 8 and Minute 5 give "08:05",
                // and an hour of 32 prints as "32:00".
                return String.Format("{0:D2}:{1:D2}", this.Hour, this.Minute);
            }
        }
    }
}
