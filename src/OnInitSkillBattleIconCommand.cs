/*
 * Init command for a skill battle icon; it has no fields.
 */
using Core.MVVM;

public class OnInitSkillBattleIconCommand : ICommand
{
}
