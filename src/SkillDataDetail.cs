/*
 * Flags that class a skill as attack, illusion summon, reborn, buff or heal, along with its skill
 * actions, which start as an empty list.
 */
using System.Collections.Generic;

public class SkillDataDetail
{
	public bool IsSkillAttack{ get; set;}

	public bool IsSkillSummonIllusion{ get; set;}

	public bool IsSkillReborn{ get; set;}

	public bool IsSkillBuff{ get; set;}

	public bool IsSkillHeal{ get; set;}

	public List<MasterSkillAction> SkillsAction{ get; set;}

	public SkillDataDetail()
	{
		this.SkillsAction = new List<MasterSkillAction> ();
	}
}
