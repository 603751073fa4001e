/*
 * Maps a hero type to its icon resource id.
 */
using System;

public class HeroTypeSetting : BaseModel
{
    public HeroType Type { get; set; }

    public long Icon { get; set; }
}
