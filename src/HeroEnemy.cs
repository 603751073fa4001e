using System;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// Class hero enemy.
/// </summary>
public class HeroEnemy : HeroBase
{
    #region Constructor

    public HeroEnemy()
    {
        HeroEquips = new List<UserHeroEquip>();
    }

    #endregion

    #region Props

    /// <summary>
    /// Get master base
    /// </summary>
    public override MasterHeroBase Master
    {
        get
        {
            if (_masterBase == null)
            {
                // Resolved lazily as a MasterEnemy and cached, so later casts to MasterEnemy rely
                // on this lookup.
                _masterBase = DataService<long, MasterData>.Instance.Get<MasterEnemy>(MasterId);
            }
            return _masterBase;
        }
    }


    /// <summary>
    /// Get master hero of user hero
    /// </summary>
    public MasterEnemy MasterHero
    {
        get { return (MasterEnemy)Master; }
    }

    /// <summary>
    /// Get atrr of user hero
    /// </summary>
    public MasterEnemyStat HeroAttr
    {
        get { return (MasterEnemyStat)HeroBaseAttr; }
    }

    /// <summary>
    /// Return skin object matched with level and evolution
    /// </summary>
    public override MasterHeroSkin HeroSkinByRarity
    {
        get
        {
            // Uses the first stat entry whose Rarity matches, and the first skin id of that entry.
            var heroStatWithRarity = MasterHero.HeroStats.FirstOrDefault(x => x.Rarity == Rarity);
            if (heroStatWithRarity != null)
            {
                var heroStatData = (MasterEnemyStat)heroStatWithRarity;
                if (heroStatData.Skins.Count > 0)
                {
                    MasterHeroSkin skinObj =
                        DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(heroStatData.Skins.FirstOrDefault());

                    if (skinObj != null)
                        return skinObj;
                }
            }

            // Null makes the callers fall back to the master icon, the default skin name and spine
            // index 0.
            return null;
        }
    }

    /// <summary>
    /// Get current index spine
    /// </summary>
    public override int CurrentSpineIndex
    {
        get
        {
            // Three skin numbers share one spine. For example, skin numbers 1 to 3 give index 0
            // and 4 to 6 give index 1.
            return HeroSkinByRarity != null
                ? (GetSkinNumber(HeroSkinByRarity.SkinName) - 1) / 3
                : 0;
        }
    }

    /// <summary>
    /// Get current spine
    /// </summary>
    public override long CurrentSpine
    {
        get
        {
            var master = HeroBaseAttr.MasterAnimator;
            if (master == null)
            {
                return 0;
            }
            // Index 0 uses the base spine. Index n uses AdditionalSpines[n - 1].
            if (CurrentSpineIndex <= 0)
            {
                return master.HeroSpine;
            }
            if (master.AdditionalSpines == null)
            {
                return 0;
            }
            // An index past the end of AdditionalSpines falls back to the base spine instead of
            // throwing.
            return CurrentSpineIndex - 1 > master.AdditionalSpines.Count - 1
                ? master.HeroSpine
                : master.AdditionalSpines[CurrentSpineIndex - 1];
        }
    }

    /// <summary>
    /// Hero icon
    /// </summary>
    public override long HeroIcon
    {
        get { return HeroSkinByRarity?.HeroIcon ?? Master.MasterHeroIcon; }
    }

    /// <summary>
    /// Current skin name
    /// </summary>
    public override string CurrentSkinName
    {
        get { return HeroSkinByRarity != null ? HeroSkinByRarity.SkinName : GameDefine.DEFAULT_SKIN_NAME; }
    }

    #endregion

    #region Custom Stat of Hero

    /// <summary>
    /// Init get attribute normal
    /// </summary>
    /// <param name="value"></param>
    /// <param name="maxValue"></param>
    /// <returns></returns>
    private int InitFormulaNormal(int value, int maxValue)
    {
        // Linear interpolation from level 1 to MaxLevel, rounded. For example, MinDef 10, MaxDef
        // 110, MaxLevel 11 and Level 6 give round(5 * 100 / 10) = 50, so the defence is 60.
        return HeroAttr.MaxLevel > 1
            ? (int)Math.Round((Level - 1) * value / (HeroAttr.MaxLevel - 1f), 0)
            : (Level - 1) * maxValue;
    }

    /// <summary>
    /// Reset the hero's stat based on the hero's current level
    /// </summary>
    public override void ResetValue()
    {
        // Magic and physic attack both use the Atk range, so they are always equal for an enemy.
        _defence = InitFormulaNormal(HeroAttr.MaxDef - HeroAttr.MinDef, HeroAttr.MaxDef) + HeroAttr.MinDef;
        _magicAttack = InitFormulaNormal(HeroAttr.MaxAtk - HeroAttr.MinAtk, HeroAttr.MaxAtk) + HeroAttr.MinAtk;
        _physicAttack = InitFormulaNormal(HeroAttr.MaxAtk - HeroAttr.MinAtk, HeroAttr.MaxAtk) + HeroAttr.MinAtk;
        _heathPoint = InitFormulaNormal(HeroAttr.MaxHp - HeroAttr.MinHp, HeroAttr.MaxHp) + HeroAttr.MinHp;
        // Speed does not scale with level.
        _speed = HeroBaseAttr.Speed;
    }

    #endregion

    #region User Hero Support

    /// <summary>
    /// Check has supporter
    /// </summary>
    /// <returns></returns>
    public override bool HasSupport()
    {
        return MasterHero.EnemySupport.Count > 0;
    }

    /// <summary>
    /// Get list supporter of hero
    /// </summary>
    /// <returns></returns>
    public override List<MasterEnemySupport> Supports()
    {
        return MasterHero.EnemySupport;
    }

    #endregion

    #region Custom state of user hero

    /// <summary>
    /// Check can see in user hero list
    /// </summary>
    /// <returns></returns>
    public override bool CanSelect()
    {
        return !MasterHero.IsUnSelected;
    }

    #endregion
}
