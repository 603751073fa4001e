/// <summary>
/// Skill that blinks the caster to its target point and then back to its anchor, and on each of its
/// first five blinks takes the next entry of MaxTargets as its only target.
/// </summary>
public class SD053Skill1Battle:SkillBattle{	
	public SD053Skill1Battle(MasterSkillActive skill, LeaderBattleViewModel caster){
		InitSkillBattle( skill,  caster);
	}
    
	public override void Blink()
    {
        // The counter is raised once per call, so each call moves on to the next target.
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
        // With 3 max targets, blinks 1 to 3 aim at targets 0 to 2 and blink 4 breaks the skill. On
        // blink 2, this block replaces the anchor target and position set just above.
        if(_blinkCount<=5)//5 for Oneal
        {
            if(_blinkCount> Caster.MaxTargets.Count)//out of targets
            {
                Caster.BreakSkill();
            }
            else
            {
                Caster.Targets.Clear();
                Caster.Targets.Add(Caster.MaxTargets[_blinkCount-1]);
                Caster.TargetPoint = BattleManager.Instance.battleViewModel.GetPointOfTargets(Caster.Targets);
                Caster.PositionModel = new UnityEngine.Vector3(Caster.TargetPoint.x, Caster.TargetPoint.y, Caster.TargetPoint.y - 0.1f);

            }
        }
        else
        {
            Caster.BreakSkill();
        }

    }
}
