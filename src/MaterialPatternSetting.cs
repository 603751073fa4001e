/*
 * Maps a hero type to a pattern id.
 */
using System;

public class MaterialPatternSetting : BaseModel
{
    public HeroType Type { get; set; }

    public long Pattern { get; set; }
}
