/*
 * Review subsystem loader whose Load simply defers to the base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;

public partial class ReviewSubSystemLoader : ReviewSubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
