/*
 * Serves the castle rush guild mode. It wraps server requests for rewards, info and the member and
 * guild rankings, and reads the rush settings and stage master data. The daily timing helpers all
 * derive from GetEndTime, a time of day parsed from settings, compared with the current server
 * time. Ranking fetches number each entry by its position in the list. StartBattle prepares the
 * battle and deck state, then publishes a command that opens the deck preparation screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class CastleRushService : Service<CastleRushService>
{
    public CastleRushInfo CastleRushInfo
    {
        set; get;
    }

    public string FormatScore(long score)
    {
        // The N0 format adds group separators and no decimals, so 1234567 becomes "1,234,567"
        // under a culture that uses commas. The exact output depends on the current culture.
        return string.Format("{0,0:N0}", score);
    }
    
    public void CheckReward(Action<bool> onSuccess)
    {
        CheckRewardRequest request = new CheckRewardRequest();
        request.Request<CheckRewardResponse>(res =>
        {
            onSuccess(res.HasReward);
        }, null);
    }
    
    public void GetCastleRushInfo(Action<CastleRushInfo> onSuccess)
    {
        GetCastleRushInfoRequest request = new GetCastleRushInfoRequest();
        // The request is scoped to the guild currently held by GuildService.
        request.GuildId = Service<GuildService>.Instance.GuildId;
        request.Request<GetCastleRushInfoResponse>(res =>
        {
            onSuccess(res.CastleRushInfo);
        }, null);
    }
    
    public TimeSpan GetEndTime()
    {
        TimeSpan endTime = new TimeSpan(23, 30, 0);
        // EndPlayTime is parsed as a time of day. For example, "23:30" gives 23 hours 30 minutes.
        TimeSpan.TryParse(DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().EndPlayTime, out endTime);

        return endTime;
    }
    
    public TimeSpan GetRemainTime()
    {
        TimeSpan endTime = GetEndTime();
        TimeSpan currentTime = TimeManager.GetServerTime().TimeOfDay;
        // A plain time-of-day difference. With end 23:30 and now 21:00 this gives 2:30, and it
        // turns negative once the end time has passed.
        TimeSpan remainTime = endTime - currentTime;
        
        return remainTime;
    }
    
    public float GetPercentTime()
    {
        TimeSpan endTime = GetEndTime();
        TimeSpan currentTime = TimeManager.GetServerTime().TimeOfDay;
        // Gives the fraction of the day elapsed relative to the end time, clamped to 0 to 1. For
        // example, at 11:45 with end 23:30 it gives 0.5.
        return Mathf.Clamp01((float)(currentTime.TotalSeconds / endTime.TotalSeconds));
    }
    
    public bool IsEndCastleRushTime()
    {
        TimeSpan endTime = GetEndTime();
        // True from the end time until midnight, based on TimeUtil's server clock.
        return TimeUtil.CurrentServerTime().TimeOfDay.TotalSeconds >= endTime.TotalSeconds;
    }
    
    public long GetEndBattleTime()
    {
        MasterSettingRush masterRush = DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>();
        DateTime serverTime = TimeUtil.CurrentServerTime();
        // Midnight of the current server day. Adding the end time to it gives today's end moment.
        DateTime date = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day);
        TimeSpan time = GetEndTime();
        DateTime endDate = date.Add(time);
        // ExtraTime from the rush settings is added after converting it with
        // TimeUtil.MilisecondInMinute. For example, an ExtraTime of 5 adds 5 times that constant
        // to the end timestamp.
        return TimeUtil.ServerTimeToTimeStamp(endDate) + masterRush.ExtraTime * TimeUtil.MilisecondInMinute;
    }

    public List<RewardInRush> GetListRewardEasy()
    {
        // Filters the configured rewards down to the Easy difficulty. The Normal variant below
        // works the same way.
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().Rewards.Where(item => item.Difficulty == CastleRushDifficulty.Easy).ToList();
    }
    
    public List<RewardInRush> GetListRewardNormal()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().Rewards.Where(item => item.Difficulty == CastleRushDifficulty.Normal).ToList();
    }
    
    public void GetListMemberRank(Action<List<CastleRushMemberRankInfo>> onSuccess)
    {
        GetMemberRankRequest request = new GetMemberRankRequest();
        request.GuildId = Service<GuildService>.Instance.GuildId;
        request.Request<GetMemberRankResponse>(res =>
        {
            // Ranks are assigned 1, 2, 3 and so on in the order the server returned them,
            // replacing any Rank value already received.
            int index = 1;
            foreach (var memberRank in res.ListRank)
            {
                memberRank.Rank = index;
                index++;
            }
            onSuccess(res.ListRank);
        }, null);
    }

    public void GetBestScore(Action<CastleRushMemberRankInfo> onSuccess, Action error)
    {
        GetMemberRankRequest request = new GetMemberRankRequest();
        request.GuildId = Service<GuildService>.Instance.GuildId;
        request.Request<GetMemberRankResponse>(response =>
        {
            CastleRushMemberRankInfo bestMember = null;
            foreach (var member in response.ListRank)
            {
                // The strict greater-than keeps the first member among equal top scores. An empty
                // list leaves bestMember null, and null is what gets passed to onSuccess.
                if (bestMember == null || member.Score > bestMember.Score)
                {
                    bestMember = member;
                }
            }
            
            onSuccess(bestMember);
        }, e =>
        {
            // Only this call wires a failure callback; the other ranking fetches pass null.
            error();
        });
    }

    public void GetListGuildRank(Action<List<CastleRushGuildRankInfo>> onSuccess)
    {
        GetGuildRankRequest request = new GetGuildRankRequest();
        request.Request<GetGuildRankResponse>(res =>
        {
            // Guild ranks are renumbered by list position, the same way as member ranks.
            int index = 1;
            foreach (var guildRank in res.ListRank)
            {
                guildRank.Rank = index;
                index++;
            }
            onSuccess(res.ListRank);
        }, null);
    }
    
    public void GetListGuildRankLastWeek(Action<List<CastleRushGuildRankInfo>> onSuccess)
    {
        GetGuildRankLastWeekRequest request = new GetGuildRankLastWeekRequest();
        request.Request<GetGuildRankResponse>(res =>
        {
            // Last week's ranking reuses GetGuildRankResponse and the same position-based
            // numbering.
            int index = 1;
            foreach (var guildRank in res.ListRank)
            {
                guildRank.Rank = index;
                index++;
            }
            onSuccess(res.ListRank);
        }, null);
    }

    public int GetPlayMoreRubyPrice()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().PlayMoreRubyPrice;
    }
    
    public int GetMaxPlayPerDay()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().MaxPlayPerDay;
    }

    public List<RushDifficultyArgument> GetListScorePointEasy()
    {
        // Filters the guild-score point table to Easy. The Normal variant below works the same
        // way.
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().CRPByGuildScore.Where(item => item.Difficulty == CastleRushDifficulty.Easy).ToList();
    }

    public List<RushDifficultyArgument> GetListScorePointNormal()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().CRPByGuildScore.Where(item => item.Difficulty == CastleRushDifficulty.Normal).ToList();
    }

    public RushRankPoint GetRankScoreByScore(long score)
    {
        List<RushRankPoint> listRankPoints = DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().RankPointRequires;
        // Brackets are checked in list order and the first match wins. Both bounds are inclusive,
        // and To equal to 0 means no upper limit. For example, with brackets 0 to 999 and 1000 to
        // 0, a score of 1500 falls in the second.
        foreach (RushRankPoint rankPoints in listRankPoints)
        {
            if (rankPoints.To == 0) // no upper bound
            {
                if (score >= rankPoints.From)
                {
                    return rankPoints;
                }
            }
            else if (rankPoints.From <= score && score <= rankPoints.To)
            {
                return rankPoints;
            }
        }

        // If no bracket matches, the last bracket is returned, or null if the list is empty.
        return listRankPoints.LastOrDefault();
    }

    public long GetIconByRank(CastleRushRank rank)
    {
        // First requires an icon entry for the given rank and throws InvalidOperationException
        // when none exists.
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().RankIcons.First(item => item.Rank == rank).Icon;
    }

    public float GetRankPercent(RushRankPoint rankScore, long curScore)
    {
        if (rankScore.To == 0) // no upper bound
        {
            return 1;
        }
        // Gives progress within the bracket. For example, From 1000, To 2000 and a score of 1500
        // give 0.5. Scores outside the range are clamped to 0 or 1.
        return Mathf.Clamp01((curScore - rankScore.From)*1f / (rankScore.To - rankScore.From)); 
    }

    public long GetSpecialHeroPoint()
    {
        return Service<UserInfoService>.Instance.UserInfo.SpecialHeroPoint;
    }

    public int GetSpecialHeroPointExchange()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().SKPToExchange;
    }

    public List<long> GetExchangeTickets()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().SKPExchanges;
    }

    public List<RushRankPoint> GetListRankScore()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().RankPointRequires;
    }

    public MasterRushStage GetCastleRushEasyByDay(QuestDay day)
    {
        MasterCastleRush masterCastleRush = DataService<long, MasterData>.Instance.GetOne<MasterCastleRush>();
        // Finds the week entry for the given day, then loads that entry's easy stage from master
        // data.
        RushStageInWeek rushStageInWeek = masterCastleRush.Stages.FirstOrDefault(item => item.Day == day);
        MasterRushStage rushStage = DataService<long, MasterData>.Instance.Get<MasterRushStage>(rushStageInWeek.EasyStageId);
        
        return rushStage;
    }
    
    public MasterRushStage GetCastleRushNormalByDay(QuestDay day)
    {
        MasterCastleRush masterCastleRush = DataService<long, MasterData>.Instance.GetOne<MasterCastleRush>();
        // Uses the same day lookup as the easy version, but loads the normal stage id.
        RushStageInWeek rushStageInWeek = masterCastleRush.Stages.FirstOrDefault(item => item.Day == day);
        MasterRushStage rushStage = DataService<long, MasterData>.Instance.Get<MasterRushStage>(rushStageInWeek.NormalStageId);
        
        return rushStage;
    }

    public void StartBattleEasy()
    {
        // The stage is chosen by the current server day of the week.
        MasterRushStage rushStage = GetCastleRushEasyByDay(TimeUtil.CurrentServerDayOfWeek());
        StartBattle(rushStage);
    }

    public MasterRushStage GetStageEasy()
    {
        return GetCastleRushEasyByDay(TimeUtil.CurrentServerDayOfWeek());
    }

    public MasterRushStage GetStageNormal()
    {
        return GetCastleRushNormalByDay(TimeUtil.CurrentServerDayOfWeek());
    }

    public void StartBattleNormal()
    {
        MasterRushStage rushStage = GetCastleRushNormalByDay(TimeUtil.CurrentServerDayOfWeek());
        StartBattle(rushStage);
    }
    
    public void StartBattle(MasterRushStage stage)
    {
        BattleManager.Instance.InputBattleCastleRush(stage);
		// The deck service is set to castle rush mode, the first deck, and no review before the
		// screen command is published.
		Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleCastleRush;
		Service<UserBattleDeckService>.Instance.Index = 0;
		Service<UserBattleDeckService>.Instance.IsReviewAllDeck = false;

		OpenScreenCommand cmd = new OpenScreenCommand();
		cmd.ContentType = typeof(HeroBattleDeckPrepareViewModel);
		cmd.OnCreatedViewModel = (ViewModel vm) =>
		{
			var model = vm as HeroBattleDeckPrepareViewModel;
			if (null != model)
			{
				// Once the deck screen's view model is created, it is given a stamina cost of 0.
				model.Stamina = 0;
			}
		};
		
		uFrameKernel.Instance.Publish(cmd);
    }

    public int GetCrPointByJoin(CastleRushDifficulty difficulty)
    {
        RushDifficultyArgument item = DataService<long, MasterData>.Instance.GetOne<MasterSettingRush>().CRPByJoin.FirstOrDefault(x => x.Difficulty == difficulty);
        // Returns 0 when no entry exists for the difficulty; otherwise Number is cast to int.
        return item != null ? (int)item.Number : 0;
    }

    public List<RushStageInWeek> GetListStage()
    {
        MasterCastleRush masterCastleRush = DataService<long, MasterData>.Instance.GetOne<MasterCastleRush>();
        // The stages are sorted by the numeric order of their QuestDay values.
        return masterCastleRush.Stages.OrderBy(x => x.Day).ToList();
    }
}
