using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Json;
using uFrame.Attributes;
using uFrame.Kernel;

/// <summary>
/// This class is used to load all controllers of the subsystem and initialize it if necessary
/// </summary>
public class ReplaySubSystemLoader : ReplaySubSystemLoaderBase
{

    /// <summary>
    /// Loads the subsystem synchronously
    /// </summary>
    public override void Load()
    {
        // The base Load does nothing; real registration runs in LoadAsync.
        base.Load();
    }
}
