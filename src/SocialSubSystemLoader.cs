/*
 * Subsystem loader whose Load override only calls the base loader's Load.
 */
using UnityEngine;

public class SocialSubSystemLoader : SocialSubSystemLoaderBase
{
    public SocialSubSystemLoader()
    {
    }

    public override void Load()
    {
        base.Load();
    }
}
