using System.Collections.Generic;
using System.Linq;

/// <summary>
/// MasterEnemy
/// </summary>
public class MasterEnemy : MasterHeroBase
{
    /// <summary>
    /// Stats, skins and animation come from MasterEnemyStat records, and the lowest rarity stat is
    /// the default.
    /// </summary>
    public MasterEnemy() { }

    /// <summary>
    /// Is undeselected
    /// </summary>
    public bool IsUnSelected
    {
        // Set only by the parse or subclasses.
        get;
        protected set;
    }

    /// <summary>
    /// Enemy support id
    /// </summary>
    public List<MasterEnemySupport> EnemySupport
    {
        // Support enemies spawned with this enemy.
        get;
        protected set;
    }

    /// <summary>
    /// Clears _heroStats so HeroStats is rebuilt after a reload.
    /// </summary>
    public override void ResetCache()
    {
        base.ResetCache();
        _heroStats = null;
    }

    /// <summary>
    /// Get all hero stats that id is in Stats
    /// </summary>
    public override List<MasterHeroStatBase> HeroStats
    {
        get
        {
            if (_heroStats == null)
            {
                // Ids that don't resolve to a MasterEnemyStat are skipped, so the list can be
                // shorter than Stats or empty.
                _heroStats = new List<MasterHeroStatBase>();
                foreach (long item in Stats)
                {
                    MasterEnemyStat enemyStat = DataService<long, MasterData>.Instance.Get<MasterEnemyStat>(item);
                    if (enemyStat == null)
                        continue;
                    _heroStats.Add(enemyStat);
                }
            }
            return _heroStats;
        }
    }

    /// <summary>
    /// Get default master hero skin (for icon, image, etc)
    /// </summary>
    public override MasterHeroSkin DefaultMasterHeroSkin
    {
        get
        {
            //Get stat with lowest rarity
            MasterHeroStatBase stat = HeroStats.OrderBy(x => x.Rarity.ToInt()).FirstOrDefault();
            // With no stats there is no skin, so callers get null.
            if (stat != null)
            {
                // This cast holds because HeroStats only ever adds MasterEnemyStat items.
                MasterEnemyStat enemyStat = (MasterEnemyStat)stat;

                // An empty Skins list gives 0 from FirstOrDefault, and looking up 0 is expected to
                // find nothing.
                MasterHeroSkin skin = DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(enemyStat.Skins.FirstOrDefault());
                if (skin != null)
                {
                    return skin;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Method to get hero icon
    /// </summary>
    public override long MasterHeroIcon
    {
        get
        {
            // DefaultMasterHeroSkin is a computed property, so reading it twice sorts the stats
            // and looks up the skin twice.
            if (DefaultMasterHeroSkin != null)
                return DefaultMasterHeroSkin.HeroIcon;
            else
                return 0;
        }
    }

    /// <summary>
    /// Method to get hero image
    /// </summary>
    public override string MasterHeroSkin
    {
        get
        {
            // Returns the empty string when there is no skin.
            if (DefaultMasterHeroSkin != null)
                return DefaultMasterHeroSkin.SkinName;
            else return string.Empty;
        }
    }

    /// <summary>
    /// Master animation
    /// </summary>
    public override long MasterAnimation
    {
        get
        {
            //Get stat with lowest rarity
            MasterHeroStatBase stat = HeroStats.OrderBy(x => x.Rarity.ToInt()).FirstOrDefault();
            if (stat != null)
            {
                // Assumes MasterAnimator is present on the stat.
                return stat.MasterAnimator.HeroSpine;
            }
            // Returns 0 when the enemy has no stats.
            return 0;
        }
    }

    /// <summary>
    /// GetAttrs
    /// </summary>
    /// <param name="rarity"></param>
    /// <returns></returns>
    public override MasterHeroStatBase GetAttrs(RarityType rarity)
    {
        MasterEnemyStat enemyStat = null;
        enemyStat = (MasterEnemyStat)HeroStats.FirstOrDefault(masterHeroStat => masterHeroStat.Rarity == rarity);

        // Falls back to the last stat in Stats order, not the highest rarity. This throws when
        // HeroStats is empty.
        if (enemyStat == null)
            enemyStat = (MasterEnemyStat)HeroStats[HeroStats.Count - 1];

        return enemyStat;
    }
}
