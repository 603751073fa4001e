/*
 * Subsystem loader whose Load does nothing beyond calling the base loader.
 */
using UnityEngine;
using uFrame.Kernel;
public class CommonSubSystemLoader : CommonSubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
