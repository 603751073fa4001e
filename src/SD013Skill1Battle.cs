/// <summary>
/// Skill whose first Blink sets the caster's current and next positions to its target point, and
/// whose second retargets to the anchor and moves there; later blinks change nothing.
/// </summary>
public class SD013Skill1Battle:SkillBattle{	
	public SD013Skill1Battle(MasterSkillActive skill, LeaderBattleViewModel caster){
		InitSkillBattle( skill,  caster);
	}
	
	public override void Blink() {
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
