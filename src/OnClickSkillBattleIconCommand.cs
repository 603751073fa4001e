/*
 * Click event command for a skill battle icon; it carries no payload.
 */
using Core.MVVM;

public class OnClickSkillBattleIconCommand : ICommand
{
}
