/*
 * Builds the skill icon view models for one owner. Loading data calls the base handler and then
 * passes this manager, the skills and the use flag to the battle view model; creating an icon
 * fills a new SkillBattleIconViewModel from the command's skill and adds it to SkillBattleIcons.
 */
using System;

public class SkillBattleIconManagerViewModel : SkillBattleIconManagerViewModelBase
{
    //------------------------METHODS: INIT------------------------
    public SkillBattleIconManagerViewModel()
    {
    }

    //------------------------PROPERTIES------------------------
    public LeaderBattleViewModel Owner { get; set; }
    public bool IsRemoved { get; set; }

    //------------------------METHODS: COMMANDS------------------------
    public override void LoadSkillBattleIconData(LoadSkillBattleIconDataCommand arg)
    {
        base.LoadSkillBattleIconData(arg);
        BattleManager.Instance.battleViewModel.LoadSkillBattleIconData(this, arg.Skills, arg.IsUse);
    }

    public override void CreateSkillBattleIcon(CreateSkillBattleIconCommand arg)
    {
        SkillBattleIconViewModel skillBattleIconViewModel = Core.MVVM.MVVM.CreateViewModel<SkillBattleIconViewModel>();
        skillBattleIconViewModel.SkillBattleData = arg.Skill;

        // HeroType is set only when the caster is a hero or summon view model; other casters leave
        // it at its default.
        if (arg.Skill.Caster is HeroBattleViewModel || arg.Skill.Caster is HeroBattleSummonViewModel)
            skillBattleIconViewModel.HeroType = ((HeroBattleViewModel)arg.Skill.Caster).Hero.Master.Type;

        skillBattleIconViewModel.IsUse = arg.IsUse;
        skillBattleIconViewModel.TickInterval = BattleManager.Instance.battleViewModel.TickInterval;
        SkillBattleIcons.Add(skillBattleIconViewModel);
        skillBattleIconViewModel.IconId = arg.Skill.MasterSkill.IconId;
        // The enabled state is applied last, after the icon is in SkillBattleIcons and its data,
        // tick interval and icon id are set.
        skillBattleIconViewModel.Execute(new SetEnableSkillBattleIconCommand() { Argument = skillBattleIconViewModel.IsUse });
    }
}
