/*
 * Holds a hero skin's text, its skin and icon ids, and its fixed and randomized stat lists.
 * SkinName turns the Skin id into a MasterSkin name.
 */
using System.Collections.Generic;

public class MasterHeroSkin : MasterModel
{
    public string Name
    {
        get;
        protected set;
    }

    public string Description
    {
        get;
        protected set;
    }

    public string SkinDescription
    {
        get;
        protected set;
    }

    public long Skin
    {
        get;
        private set;
    }

    public long SkinIcon
    {
        get;
        private set;
    }

    public long HeroIcon
    {
        get;
        private set;
    }

    public List<MasterStat> FixedStats {
        get;
        protected set;
    }

    public List<MasterStat> RandomizedStats {
        get;
        protected set;
    }

    public string SkinName
    {
        get
        {
            // Looked up on every read. When no MasterSkin exists for Skin, the result is
            // GameDefine.DEFAULT_SKIN_NAME rather than null.
            var skin = DataService<long, MasterData>.Instance.Get<MasterSkin>(Skin);
            if (skin != null)
            {
                return skin.Name;
            }
            return GameDefine.DEFAULT_SKIN_NAME;
        }
    }
}
