/*
 * A subsystem loader whose Load only defers to the base Load, which does nothing.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;

public class AdventureSubSystemLoader : AdventureSubSystemLoaderBase
{
    public AdventureSubSystemLoader() {
	}

    public override void Load () {
        base.Load();
    }
}
