/*
 * Click event command for a hero summon icon; it has no data.
 */
using Core.MVVM;

public class OnClickHeroSummonIconCommand : ICommand
{
}
