/*
 * Mission battle setup that adds an optional summoned hero and a list of waves, which starts
 * empty.
 */
using System.Collections.Generic;

public class BattleDetailMision : BattleDetailBase
{
    public BattleDetailMision()
    {
        Waves = new List<long>();
    }

    public UserHero SummonHero { get; set; }

    public List<long> Waves { get; set; }
}
