/// <summary>
/// Castle Rush boss enemy whose stats start at the minimum stat values and then grow once for each
/// level band in the rush settings that the boss's level has reached.
/// </summary>
public class HeroEnemyBossCastleRush : HeroEnemy
{
    #region Constructor

    public HeroEnemyBossCastleRush()
    {
        HeroEquips = new System.Collections.Generic.List<UserHeroEquip>();
    }

    #endregion

    #region Custom stat of hero

    /// <summary>
    /// Reset the hero's stat based on the hero's current level
    /// </summary>
    public override void ResetValue()
    {
        var rushSetting = Service<MasterSettingService>.Instance.SettingRush;
        _defence = HeroAttr.MinDef;
        _magicAttack = HeroAttr.MinAtk;
        _physicAttack = HeroAttr.MinAtk;
        _speed = HeroAttr.Speed;
        _heathPoint = HeroAttr.MinHp;

        // The loop stops at the first band whose LevelFrom is above Level, so any later band is
        // skipped even if it starts lower.
        for (int i = 0; i < rushSetting.StrongerParams.Count; i++)
        {
            var strongerParam = rushSetting.StrongerParams[i];
            var val = 0;
            if (Level < strongerParam.LevelFrom) break;

            if (Level >= strongerParam.LevelTo)
            {
                // Level 15 with band 1–10 gives 10+0-1 = 9; the first band does not count level 1
                // itself.
                val = strongerParam.LevelTo + (strongerParam.LevelFrom == 1 ? 0 : 1) - strongerParam.LevelFrom;
            }
            else
            {
                // Level 15 with band 11–20 gives 15+1-11 = 5, which counts LevelFrom itself.
                val = Level + (strongerParam.LevelFrom == 1 ? 0 : 1) - strongerParam.LevelFrom;
            }

            // Each band's bonus is based on the minimum stat, not the running total, and is
            // truncated per band. MinDef 100, val 9, Def 5 gives 45.
            _defence += (int)(HeroAttr.MinDef * val * strongerParam.Def / 100f);
            _magicAttack += (int)(HeroAttr.MinAtk * val * strongerParam.Atk / 100f);
            _physicAttack += (int)(HeroAttr.MinAtk * val * strongerParam.Atk / 100f);
            _heathPoint += (int)(HeroAttr.MinHp * val * strongerParam.Hp / 100f);
            _speed += (int)(HeroAttr.Speed * val * strongerParam.Spd / 100f);
        }
    }
    #endregion
}
