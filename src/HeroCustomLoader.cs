/*
 * Loader subclass that keeps the base registration of both skin controllers.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.MVVM;

public class HeroCustomLoader : HeroCustomLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
