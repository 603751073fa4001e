/*
 * Command to create the skill icon manager list; it carries no data.
 */
using Core.MVVM;

public class CreateListSkillBattleIconManagerCommand : ICommand
{
}
