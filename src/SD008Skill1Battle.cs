/// <summary>
/// Skill whose first Blink moves the caster onto its target point and whose second moves it back to
/// its anchor; the cast throws if Caster is not a HeroBattleViewModel.
/// </summary>
public class SD008Skill1Battle:SkillBattle{	
	public SD008Skill1Battle(MasterSkillActive skill, LeaderBattleViewModel caster){
		InitSkillBattle( skill,  caster);
	}

	public override void Blink(){
		_blinkCount++;
		HeroBattleViewModel hero=(HeroBattleViewModel)Caster;
        if(_blinkCount==1){
			hero.PositionModel=hero.TargetPoint;
			hero.NextPositionModel=hero.TargetPoint;
        }
		else if(_blinkCount==2){

			hero.TargetPoint=hero.AnchorPosition;
			hero.PositionModel=hero.TargetPoint;
			hero.NextPositionModel=hero.TargetPoint;
		}
	}
}
