using System.Collections.Generic;

/*
	case 000000	1	INT32	hero_id
	case 000004	2	INT32	type
	case 00000C	3	INT32	skill_type
	case 000014	5	INT32	init_position[0]
	case 000018	6	INT32	init_position[1]
	case 00001C	7	INT32	anchor_position[0]
	case 000020	8	INT32	anchor_position[1]
	case 000024	9	INT32	speed_to_move_to_anchor_point
	case 000028	10	INT32	time_to_waiting_to_move_to_anchor_point
	case 00002C	11	INT32	time_to_waiting_to_attack
	case 000030	12	INT32	time_to_waiting_to_remove
	case 000034	13	INT32	time_to_finish_effect
	case 000038	14	INT32	scale
	case 00003C	15	INT32	summon_effect
*/
public class MasterHeroSummon : BaseModel
{
    /// <summary>
    /// Positions, speeds and times are floats although the columns are INT32, so the values are
    /// converted when read.
    /// </summary>
    public MasterHeroSummon() { }

    public long HeroId { get; set; }

    public HeroInitType Type { get; set; }

    public SkillType SkillType { get; set; }

    public float InitPosX { get; set; }
    public float InitPosY { get; set; }
    public float AnchorPosX { get; set; }
    public float AnchorPosY { get; set; }
    public float SpeedToMoveToAnchorPoint { get; set; }
    public float TimeToWaitingToMoveToAnchorPoint { get; set; }
    public float TimeToWaitingToAttack { get; set; }
    public float TimeToWaitingToRemove { get; set; }
    public float TimeToFinishEffect { get; set; }
    public float Scale { get; set; }

    public long SummonEffect { get; set; }
    /// <summary>
    /// Adds nothing after the base parse; every field comes from the base property mapping.
    /// </summary>
    public override void ParseDict(Dictionary<string, object> dict)
    {
        base.ParseDict(dict);

    }
}
