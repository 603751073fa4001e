/*
 * Command to sort the skill icon manager; it carries no data.
 */
using Core.MVVM;

public class SortSkillBattleIconManagerCommand : ICommand
{
}
