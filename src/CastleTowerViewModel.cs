/*
 * Concrete tower view model that adds three public IDisposable handles, for reload and for hero
 * and enemy animation loading; this class never assigns or disposes them.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

// ReSharper disable once CheckNamespace
public class CastleTowerViewModel : CastleTowerViewModelBase {
    
    public IDisposable ReloadDisposable;
    
    public IDisposable LoadHeroAnimationDisposable;
    
    public IDisposable LoadEnemyAnimationDisposable;
    
    public CastleTowerViewModel(string id) : 
            base(id) {
    }
}
