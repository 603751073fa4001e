/*
 * Holds a material's name, description, hero type, size, a list of CommonItem materials, a rank-up
 * gold amount and an icon id.
 */
using System;
using System.Collections.Generic;

public class MasterMaterial : MasterModel
{
    public string Name {
        get;
        private set;
    }

    public string Description {
        get;
        private set;
    }

    public HeroType Type {
        get;
        set;
    }

    public MaterialSizeType Size
    {
        get;
        set;
    }

    public List<CommonItem> Materials {
        get;
        set;
    }

    public int RankupGold {
        get; set;
    }

    public long IconId {
        get;
        private set;
    }
}
