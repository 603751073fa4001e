/*
 * System loader that does no work: Load is empty, and LoadAsync yields a single null once before
 * it finishes.
 */
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;

public class ConversationSubSystemLoaderBase : SystemLoader
{
    
    public ConversationSubSystemLoaderBase()
    {
    }
    
    public override void Load()
    {

    }
    
    public override IEnumerator LoadAsync()
    {
        yield return null;
    }
}
