/*
 * Records what players did at a given battle tick. An Operation groups skill picks by hero and
 * skill index, each user's auto-mode state, target choices by caster and target index, heroes
 * waiting a number of ticks, and which users chose to use a helper hero. The Operation constructor
 * gives every list an empty instance, so callers can append to any of them without a null check.
 */
using System.Collections.Generic;

public class SkillPick : BaseModel
{
	public int HeroIndex { get; set; }

	public int SkillIndex { get; set; }
}

public class UserState : BaseModel
{
	public long UserId{ get; set; }

	public bool IsAuto{ get; set; }
}

public class Target : BaseModel
{
	public int CasterIndex { get; set; }

	public int TargetIndex { get; set; }
}

public class HeroWaiting : BaseModel
{
    public int Tick { get; set; }

    public int CasterIndex { get; set; }

    public int TickWaiting { get; set; }
}

public class PlayerUseHeroHelper : BaseModel
{
    public long UserId { get; set; }

    public bool WillUse { get; set; }
}

public class Operation : BaseModel
{
	public Operation()
	{
		SkillsPick = new List<SkillPick>();
		UsersState = new List<UserState>();
		PickTargets = new List<Target>();
        HeroesWaiting = new List<HeroWaiting>();
        PlayersUseHeroHelper = new List<PlayerUseHeroHelper>();
	}

	public int Tick { get; set; }

	public List<SkillPick> SkillsPick{ get; set; }

	public List<UserState> UsersState{ get; set; }

    // chọn mục tiêu thì ko cần skill pick, mà server cần biết
	public List<Target> PickTargets{ get; set; }
	
	public short Power { get; set; }

    public List<HeroWaiting> HeroesWaiting { get; set; }

    public List<PlayerUseHeroHelper> PlayersUseHeroHelper { get; set; }
}
