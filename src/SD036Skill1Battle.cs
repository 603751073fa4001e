/// <summary>
/// On the first Blink the caster jumps to its target point. On the second its target becomes its
/// anchor and it returns there. Any further Blink calls leave the caster where it is.
/// </summary>
public class SD036Skill1Battle:SkillBattle{	
	public SD036Skill1Battle(MasterSkillActive skill, LeaderBattleViewModel caster){
		InitSkillBattle( skill,  caster);
	}
    public override void Blink()
    {
        _blinkCount++;
        if (_blinkCount == 1)
        {
            Caster.PositionModel = Caster.TargetPoint;
            Caster.NextPositionModel = Caster.TargetPoint;
        }
        else if (_blinkCount == 2)
        {
            Caster.TargetPoint = Caster.AnchorPosition;
            Caster.PositionModel = Caster.TargetPoint;
            Caster.NextPositionModel = Caster.TargetPoint;
        }
    }
}
