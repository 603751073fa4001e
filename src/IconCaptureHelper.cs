/*
 * Id-keyed icon capture entries, where skill icons also carry a hero type.
 */
using UnityEngine;

public class IconCapture
{
    public long Id { get; set; }
}

public class SkillIconCapture : IconCapture
{
    public HeroType HeroType { get; set; }
}

public class HeroIconCapture : IconCapture
{
}
