/*
 * Load defers to the base Load, which does nothing; registration happens in LoadAsync.
 */
using uFrame.Kernel;
using UnityEngine;

public class ChatSubSystemLoader : ChatSubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
