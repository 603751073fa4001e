/*
 * Rebuilds the hero detail view from the hero attached to the view model's icon. It writes a
 * four-line stat text and fills the Skills list with one SkillViewModel per non-basic active
 * skill, followed by at most one passive skill. When there is no icon or no hero, it clears the
 * skills and empties the stat text.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System.Linq;

public class HeroDetailController : HeroDetailControllerBase
{

	public override void ReloadHeroDetail(HeroDetailViewModel viewModel)
	{
		base.ReloadHeroDetail(viewModel);
        // Clears the previous skill entries first, so that reloading does not stack duplicates and
        // a missing hero leaves the list empty.
        Utilities.ClearListViewModel(viewModel.Skills);
        if (viewModel.HeroIcon != null && viewModel.HeroIcon.Hero != null)
        {
            UserHero hero = viewModel.HeroIcon.Hero;
            // Attack is the integer mean of both attacks: for example, MagicAttack 30 and
            // PhysicAttack 45 give 75 / 2 = 37, with the fraction dropped.
            int ap = (hero.MagicAttack + hero.PhysicAttack) / 2;
            string defense = hero.Defence.ToString();
            string hp = hero.HeathPoint.ToString();
            string speed = hero.Speed.ToString();
            // The order is HP, attack, defence and speed, one per line, and it must match the
            // labels the view shows beside them.
            viewModel.StatValues = hp + "\n" + ap + "\n" + defense + "\n" + speed;
            // Skips skills of type Atk1 and keeps the remaining active skills in their listed
            // order.
            List<MasterSkillActive> activeSkills = hero.HeroBaseAttr.ListSkillActive.Where(x => x.SkillType != SkillType.Atk1).ToList();
            foreach (var active in activeSkills)
            {
                SkillViewModel vm = CreateViewModel<SkillViewModel>();
                vm.IconId = active.IconId;
                vm.HeroType = hero.Master.Type;
                vm.IsPassiveSkill = false;
                vm.SkillName = active.Name;
                vm.SkillDesc = active.Description;
                vm.SkillCD = active.Cooldown;
                viewModel.Skills.Add(vm);
            }
            // Only the first passive skill is shown, and none when the list is empty.
            var passive = hero.HeroBaseAttr.ListSkillPassive.FirstOrDefault();
            if (passive != null)
            {
                SkillViewModel vm = CreateViewModel<SkillViewModel>();
                vm.IconId = passive.IconId;
                vm.HeroType = hero.Master.Type;
                vm.IsPassiveSkill = true;
                vm.SkillName = passive.Name;
                vm.SkillDesc = passive.Description;
                vm.SkillCD = passive.Cooldown;
                viewModel.Skills.Add(vm);
            }

        }
        else
        {
            // Without a hero, the stat text is blanked so that stale values from a previous hero
            // do not remain.
            viewModel.StatValues = string.Empty;
        }
    }
}
