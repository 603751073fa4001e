/*
 * Builds the skill list for a hero animation view: active skills other than Atk1, ordered by skill
 * type, followed by at most one passive skill. The load and unload overrides only defer to the
 * base controller.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class HeroAnimationController : HeroAnimationControllerBase
{
    public HeroAnimationController() : 
            base() {
    }
    
    public override void InitializeHeroAnimation(HeroAnimationViewModel viewModel) {
        base.InitializeHeroAnimation(viewModel);
      }

    /// <summary>
    /// Publish the OnLoadComplete command.
    /// </summary>
    public override void OnLoadComplete(HeroAnimationViewModel viewModel) {
        base.OnLoadComplete(viewModel);
    }
    
    /// <summary>
    /// Publish the OnLoadAnimation command.
    /// </summary>
    public override void OnLoadAnimation(HeroAnimationViewModel viewModel, HeroBase arg) {
        base.OnLoadAnimation(viewModel, arg);
    }
    
    /// <summary>
    /// Publish the OnUnloadAnimation command.
    /// </summary>
    public override void OnUnloadAnimation(HeroAnimationViewModel viewModel) {
        base.OnUnloadAnimation(viewModel);
    }

    /// <summary>
    /// Publish the OnInitSkillIcon command.
    /// </summary>
    public override void OnInitSkillIcon(HeroAnimationViewModel viewModel)
    {
        base.OnInitSkillIcon(viewModel);

        // Hero, its HeroBaseAttr and ListSkillActive must all be non-null, or this line throws.
        List<MasterSkillActive> actives = viewModel.Hero.HeroBaseAttr.ListSkillActive.Where(x => x.SkillType != SkillType.Atk1).ToList();

        // Skills are ordered by the enum's integer values, so types valued 3 and 2 end up as 2
        // then 3. List.Sort is not stable, so skills of equal type may appear in any order.
        actives.Sort((x, y) => ((int)x.SkillType).CompareTo((int)y.SkillType));
        var count = actives.Count;

        // Clearing first means repeated calls replace the list instead of appending duplicates.
        viewModel.Skills.Clear();

        for (var i = 0; i < count; i++)
        {
            var skill = actives[i];
            var model = this.CreateViewModel<SkillViewModel>();
            model.Interaction = false;
            model.HeroType = viewModel.Hero.Master.Type;
            model.IsPassiveSkill = false;
            model.IconId = skill.IconId;
            model.SkillDesc = skill.Description;
            model.SkillName = skill.Name;
            model.SkillCD = skill.Cooldown;

            viewModel.Skills.Add(model);
        }

        // A hero without passives shows only its active entries. If there are several passives,
        // only the one at index 0 is shown.
        if (viewModel.Hero.HeroBaseAttr.ListSkillPassive.Count == 0)
        {
            return;
        }

        MasterSkillPassive masterSkillPassive = viewModel.Hero.HeroBaseAttr.ListSkillPassive[0];
        SkillViewModel modelPassive = this.CreateViewModel<SkillViewModel>();
        modelPassive.Interaction = false;
        modelPassive.IconId = masterSkillPassive.IconId;
        modelPassive.HeroType = viewModel.Hero.Master.Type;
        modelPassive.SkillDesc = masterSkillPassive.Description;
        modelPassive.SkillName = masterSkillPassive.Name;
        // A passive entry is distinguished from the active entries added above by its zero
        // cooldown and IsPassiveSkill set to true.
        modelPassive.SkillCD = 0;
        modelPassive.IsPassiveSkill = true;
        viewModel.Skills.Add(modelPassive);
    }

}
