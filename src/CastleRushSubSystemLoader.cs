/*
 * A concrete loader whose Load just calls CastleRushSubSystemLoaderBase.Load, and that method's
 * body is empty.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

public class CastleRushSubSystemLoader : CastleRushSubSystemLoaderBase
{

    public override void Load()
    {
        base.Load();
    }

}
