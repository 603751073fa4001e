/*
 * Describes one hero avatar offer and works out a sort key from its schedule and IsNew flag.
 * SetTempData fills in the hero id, priority, icon and sale list after construction.
 */
using System.Collections.Generic;

public class MasterHeroAvatarShopItem : MasterModel
{
	private const int PriorityThreshold = 3;

	public string Name
	{
		get;
		private set;
	}

	public string Description
	{
		get;
		private set;
	}

	public long HeroId
	{
		get;
		private set;
	}

	public bool IsNew
	{
		get;
		private set;
	}

	public bool UseSchedule
	{
		get;
		private set;
	}

	public long FromDate
	{
		get;
		private set;
	}

	public long ToDate
	{
		get;
		private set;
	}

	public int Priority
	{
		get;
		private set;
	}

	public long HeroIconShow
	{
		get;
		private set;
	}

	public List<MasterAvatarSaleInfo> HeroAvatarsForSale { get; protected set; }

	public UserHero heroTarget;

	public void SetTempData(long heroId, int priority, long heroIconShow, List<MasterAvatarSaleInfo> list)
	{
		HeroId = heroId;
		Priority = priority;
		HeroIconShow = heroIconShow;
		HeroAvatarsForSale = list;
	}

	public bool IsInTimeForSell
	{
		get
		{
			return TimeHelper.CheckNowIsInTime(FromDate, ToDate);
		}
	}

	public int PriorityForSell {
		get
		{
			// Starts from int.MaxValue / 2 so that the small adjustments cannot overflow. The
			// schedule check comes before IsNew. With a threshold of 3: scheduled and inside the
			// window gives base - 6, scheduled but outside it gives base + 3, new and unscheduled
			// gives base - 3, and otherwise the result is base.
			int pri = int.MaxValue / 2;
			if (UseSchedule && IsInTimeForSell)
			{
				pri -= 2*PriorityThreshold;
			}
			else if (UseSchedule && !IsInTimeForSell)
			{
				pri += PriorityThreshold;
			}
			else if (IsNew)
			{
				pri -= PriorityThreshold;
			}
			return pri;
		}
	}
}
