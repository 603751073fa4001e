/*
 * Carries the stack-change type, the heroes of team 1 and team 2 that will cast skills, and a
 * team-1-only flag.
 */
using Core.MVVM;

public class ChangeStackHeroesCommand : ICommand
{
    public ChangeStackHeroesType ChangeStackType { get; set; }
    public HeroBattleViewModel HeroTeam1WillCastSkill { get; set; }
    public HeroBattleViewModel HeroTeam2WillCastSkill { get; set; }
    public bool IsOnlyTeam1 { get; set; }
}
