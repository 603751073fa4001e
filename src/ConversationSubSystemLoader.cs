/*
 * Loader whose Load only defers to the base loader, adding nothing.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

public class ConversationSubSystemLoader : ConversationSubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }

}
