/*
 * Parses the supporter list reply into recommended and friend LeaderHelper lists, and gives each
 * helper lazy master-data lookups plus a once-a-day support cooldown computed from
 * LastSupportedTime against the current timestamp.
 */
using System.Collections.Generic;

[FirstLetterLowercase]
public class LeaderHelper : BaseModel
{
	public string UserName { get; set; }

	public int UserLevel { get; set; }

	public long UserId { get; set; }

	public long HeroMasterId { get; set; }

	public int HeroLevel { get; set; }

	public long HeroIconId { get; set; }

	public RarityType HeroRarity { get; set; }

	public string GuildName { get; set; }

	/// <summary>
	/// Zero means the helper has never supported; otherwise it is compared with
	/// TimeHelper.CurrentTimeStamp in the same unit.
	/// </summary>
	public long LastSupportedTime { get; set; }

	public SummonFriendType SummonFriendType { get; set; }

	private MasterHero _masterHero;
	private MasterHeroStat _masterHeroStat;
	private MasterHeroSkin _masterHeroSkin;

	public MasterHeroStat GetMasterHeroStat
	{
		get
		{
			// A failed lookup by HeroMasterId is retried on the next access, but once both the
			// hero and its stat are found they are cached, so later changes to HeroMasterId or
			// HeroRarity are not seen.
			if (_masterHero == null)
				_masterHero = DataService<long, MasterData>.Instance.Get<MasterHero>(HeroMasterId);
			
			if (_masterHeroStat == null && _masterHero != null) 
				_masterHeroStat = (MasterHeroStat)_masterHero.GetAttrs(HeroRarity);

			return _masterHeroStat;
		}
	}

	public string HeroName
	{
		get
		{
			if (GetMasterHeroStat != null)
				return GetMasterHeroStat.Name;
			else
				return string.Empty;
		}
	}

	public LeaderHelper()
	{
	}

	public bool CanSupport()
	{
		if (LastSupportedTime == 0)
			return true;

		// The check is inclusive: a gap of exactly MilisecondInDay allows support, while a gap one
		// unit shorter does not.
		return ( LastSupportedTime <= TimeHelper.CurrentTimeStamp() - TimeUtil.MilisecondInDay); 
	}

	public string TimeRemaining()
	{
		if (!CanSupport())
		{
			// Remaining time is MilisecondInDay minus the elapsed gap, so a gap of 1,000 units
			// formats MilisecondInDay − 1,000.
			long delta = TimeHelper.CurrentTimeStamp() - LastSupportedTime;
			return Formatter.FormatDeltaTime(TimeUtil.MilisecondInDay - delta);
		}

		return string.Empty;
	}
}

public class LeadersHelperResponse : ApiResponse
{
	public List<LeaderHelper> Recommends { set; get; }

	public List<LeaderHelper> Friends { set; get; }

	public LeadersHelperResponse()
	{
	}

	public override void ParseData(Dictionary<string, object> data)
	{
		Recommends = Parser.GetListModel<LeaderHelper>(data, "recommends");
		Friends = Parser.GetListModel<LeaderHelper>(data, "friends");
	}
}
