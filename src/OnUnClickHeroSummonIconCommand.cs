/*
 * Unclick event command for a hero summon icon; it carries no data.
 */
using Core.MVVM;

public class OnUnClickHeroSummonIconCommand : ICommand
{
}
