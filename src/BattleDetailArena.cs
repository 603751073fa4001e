/*
 * Arena battle setup that adds the enemy heroes and the enemy formation to the shared battle
 * details.
 */
using System.Collections.Generic;

public class BattleDetailArena : BattleDetailBase
{
    public BattleDetailArena()
    {
        HeroesEnemy = new List<HeroBase>();
    }

    public List<HeroBase> HeroesEnemy { get; set; }

    public FormationType FormationTypeEnemy { get; set; }
}
