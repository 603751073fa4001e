/*
 * Concrete raid-boss loader whose Load defers entirely to the base class.
 */
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;


public class RaidBossSubSystemLoader : RaidBossSubSystemLoaderBase {
    
    public override void Load() {
        base.Load();
    }
}
