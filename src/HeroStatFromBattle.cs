/*
 * Debug panel that writes a hero's battle stats as text. PressAndShowStats builds name, current
 * and max HP, physical and magic attack, defense and one line per active buff key from
 * HeroViewModel, and puts the result in StatsText.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroStatFromBattle : MonoBehaviour {

	public HeroBattleViewModel HeroViewModel;

	public Text StatsText;

	/// <summary>
	/// Each stat is a "label:value" line, for example "Def:35" followed by a newline.
	/// </summary>
	string format = "{0}:{1}\n";
	string formatForBuffEffect = "Buff: {0}\n";

	void Start()
	{
	
	}

	void Update()
	{
	}

	public void PressAndShowStats()
	{
		StatsText.text = LoadDataHeroStat();
	}

	string LoadDataHeroStat()
	{
		string content = string.Empty;

		content += string.Format(format, "Name", HeroViewModel.Hero.Master.Name);
		content += string.Format(format, "Current HP", HeroViewModel.CurrentHP);
		content += string.Format(format, "Max HP", HeroViewModel.HeroStatsInfo.Hp);
		content += string.Format(format, "Physic ATK", HeroViewModel.GetTotalAtk(0, SkillDamageType.PAtk));
		content += string.Format(format, "Magic ATK", HeroViewModel.GetTotalAtk(0, SkillDamageType.MAtk));
		content += string.Format(format, "Def", HeroViewModel.HeroStatsInfo.Def);

		// Only buff keys are listed, one per line, in the dictionary's enumeration order.
		foreach (var pair in HeroViewModel.BuffsEffect)
		{
			content += string.Format(formatForBuffEffect, pair.Key);
		}

		return content;
	}
}
